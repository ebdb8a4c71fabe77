using System;
using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
   public interface IMessageBoxEx :
      IDialog
   {
      /// <summary>
      /// Button indexes used by the properties below refer to the order given here.
      /// </summary>
      void SetButtons(params ButtonSpec[] buttons);

      /// <summary>
      /// Whether the user ticked the remember box; this only applies when PromptToRemember is set.
      /// </summary>
      bool RememberDecision { get; set; }

      // put a checkbox at the bottom-left of the control
      // whose label is "Always do this"
      bool PromptToRemember { get; set; }

      // The icon to use
      MessageBoxIcon MessageIcon { get; set; }
      
      // The button that's pressed when a default return
      // action (that is, pressing enter) is initiated.
      int DefaultButtonIndex { get; set; }
      
      // The button that's pressed when the escape key is hit.
      int CancelButtonIndex { get; set; }

      // The text in the large, easy-to-read upper text area.
      String MessageText { get; set; }
      // The text below that in the narrower, italics zone.
      String SidebarText { get; set; }

      // Returns the Control that represents the button pushed.
      Control ResultButton { get; }

      // Returns the zero-based index of the pushed button,
      // corresponding to its position in the TableLayoutPanel.
      int ResultButtonIndex { get; }

      // Toggles whether or not the smaller italics zone is or
      // is not displayed.
      bool ShowSidebar { get; set; }
      
      // Text to be displayed on the title bar of the form.
      String Caption { get; set; }
   }
}
