using System.Drawing;

namespace Nortenia.Commons.UI
{
   /// <summary>
   /// A Data Provider will implement this interface to identify
   /// itself as a consumable object in an IGraphicObjectRenderer.
   /// </summary>
	public interface IGraphicObject
	{
		/// <summary>
		/// The area the object covers, used for hit testing and drawing.
		/// </summary>
		Rectangle Bounds { get; }
	}
}
