/*
 * Shows error, warning and info messages, each with an optional caption or parent window, plus
 * yes/no prompts. Errors can come from text or from an exception.
 */
using System;
using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
   public interface IMessageBox
   {
      void ShowError(String message);
      void ShowError(String message, IWin32Window parent);
      void ShowError(Exception ex);
      void ShowError(Exception ex, IWin32Window parent);

      void ShowWarning(String message);
      void ShowWarning(String caption, String message);
      void ShowWarning(String caption, String message, IWin32Window parent);

      void ShowInfo(String message);
      void ShowInfo(String caption, String message);
      void ShowInfo(String caption, String message, IWin32Window parent);

      /// <summary>
      /// Returns a bool, while ShowYesNoCancel returns a DialogResult, since a bool cannot hold the
      /// third outcome, Cancel.
      /// </summary>
      bool ShowYesNo(String caption, String message, IWin32Window parent);
      
      DialogResult ShowYesNoCancel(String caption, String message);
      DialogResult ShowYesNoCancel(String caption, String message, IWin32Window parent);
   }
}
