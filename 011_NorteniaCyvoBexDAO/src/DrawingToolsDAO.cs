/*
 * Stores pen definitions as a JSON list file, with each IDrawingToolsDAO method passing straight
 * to the matching list operation of JsonListDAO.
 */
namespace Nortenia.CyvoBex.DAO
{
	using Nortenia.CyvoBex.Interfaces.Surfaces;
	public class DrawingToolsDAO : JsonListDAO<PenDefinition>, IDrawingToolsDAO
	{
		private const string DataDir = "/etdata/store/items";
		private const string DataFileName = "drawingtools.json";
		private const string DataFilePath = DataDir + "/" + DataFileName;

		/// <summary>
		/// Items are matched by Id, and an update copies the incoming pen's values onto the stored
		/// match through UpdateFrom.
		/// </summary>
		public DrawingToolsDAO() :
			base("DrawingTools", DataFilePath, p => p.Id, (found, item) => found.UpdateFrom(item))
		{
		}

		public void AddPen(PenDefinition pen)
		{
			AddItem(pen);
		}

		public void UpdatePen(PenDefinition pen)
		{
			UpdateItem(pen);
		}

		public System.Collections.Generic.IEnumerable<PenDefinition> LoadPens()
		{
			return LoadItems();
		}

		public void DeletePen(string id)
		{
			DeleteItem(id);
		}

		public void DeleteAllPens()
		{
			DeleteAllItems();
		}

		public void SavePens(System.Collections.Generic.IEnumerable<PenDefinition> pens)
		{
			SaveItems(pens);
		}
	}
}
