/*
 * Default IDialogFactory for DialogUtility, giving a wrapped WinForms open dialog and a
 * MessageBoxUtility. It has no extended message box and throws NotSupportedException when one is
 * requested.
 */
using System;
using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
	public class WinFormsDialogFactory : IDialogFactory
	{
		#region IDialogFactory Members

		public IOpenFileDialog CreateOpenFileDialog()
		{
			return new WinFormsOpenFileDialog(new OpenFileDialog());
		}

		public IMessageBox CreateMessageBox()
		{
			return new MessageBoxUtility();
		}

		public IMessageBoxEx CreateMessageBoxEx()
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
