/*
 * Clears the current selection and toggles whether the object takes hit tests.
 */
namespace Nortenia.CommonInterfaces.UI
{
	public interface ISupportSelectableObjects
	{
		void ClearSelection ();
		bool IsHitTestVisible { get; set; }
	}
}
