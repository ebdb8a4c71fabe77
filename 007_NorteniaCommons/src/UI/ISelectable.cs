/*
 * An item that can be selected, deselected or toggled, and reports IsSelected.
 */
namespace Nortenia.Commons.UI
{
   public interface ISelectable
   {
      void Select();
      void Deselect();
      bool Toggle();

      bool IsSelected { get; }
   }
}
