/*
 * Sends every error, warning, information and question dialog through the one virtual Show, so the
 * overloads differ only in caption, buttons and icon. Each shorter overload fills in a null parent
 * or a default caption and forwards to a longer one, ending at Show.
 */
using System;
using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
	/// <summary>
	/// IMessageBox over the plain WinForms MessageBox.
	/// </summary>
	public class MessageBoxUtility : IMessageBox
	{
		/// <summary>
		/// Error overloads take no caption argument, so every error dialog carries this one.
		/// </summary>
		private const string ErrorCaption = "Error";

		/// <summary>
		/// The one call every member goes through; a subclass shows another kind of message box.
		/// </summary>
		protected virtual DialogResult Show(IWin32Window parent, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// The shorter overloads pass a null parent, which leaves the dialog without an owner
			// window.
			return MessageBox.Show(parent, message, caption, buttons, icon);
		}

		public void ShowError(String message)
		{
			ShowError(message, null);
		}

		public void ShowError(String message, IWin32Window parent)
		{
			Show(parent, message, ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void ShowError(Exception ex)
		{
			ShowError(ex, null);
		}

		public void ShowError(Exception ex, IWin32Window parent)
		{
			// Only the exception's Message is shown; inner exceptions and the stack trace are left
			// out.
			ShowError(ex.Message, parent);
		}

		public void ShowWarning(String message)
		{
			// Caption comes before message in the warning and info overloads but message comes
			// first in ShowError, so swapped strings still compile and show the wrong text as the
			// caption.
			ShowWarning("Warning", message);
		}

		public void ShowWarning(String caption, String message)
		{
			ShowWarning(caption, message, null);
		}

		public void ShowWarning(String caption, String message, IWin32Window parent)
		{
			Show(parent, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public void ShowInfo(String message)
		{
			ShowInfo("Information", message);
		}

		public void ShowInfo(String caption, String message)
		{
			ShowInfo(caption, message, null);
		}

		public void ShowInfo(String caption, String message, IWin32Window parent)
		{
			Show(parent, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public bool ShowYesNo(String caption, String message, IWin32Window parent)
		{
			// Any answer other than Yes gives false.
			return Show(parent, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		public DialogResult ShowYesNoCancel(String caption, String message)
		{
			return ShowYesNoCancel(caption, message, null);
		}

		/// <summary>
		/// The raw DialogResult is returned so callers can tell No from Cancel.
		/// </summary>
		public DialogResult ShowYesNoCancel(String caption, String message, IWin32Window parent)
		{
			return Show(parent, message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
	}
}
