/*
 * Adapts a WinForms OpenFileDialog to IOpenFileDialog so that DialogUtility can work through the
 * interface. Each property reads or writes the same property of the wrapped dialog, and FileName
 * is read-only here. ShowDialog returns the dialog's result unchanged, with or without an owner
 * window.
 */
using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
	public class WinFormsOpenFileDialog : IOpenFileDialog
	{
		private OpenFileDialog m_dlg;

		public WinFormsOpenFileDialog(OpenFileDialog dlg)
		{
			m_dlg = dlg;
		}

		#region IOpenFileDialog Members

		public string DefaultExt
		{
			get { return m_dlg.DefaultExt; }
			set { m_dlg.DefaultExt = value; }
		}

		public string Filter
		{
			get { return m_dlg.Filter; }
			set { m_dlg.Filter = value; }
		}

		public int FilterIndex
		{
			get { return m_dlg.FilterIndex; }
			set { m_dlg.FilterIndex = value; }
		}

		public bool RestoreDirectory
		{
			get { return m_dlg.RestoreDirectory; }
			set { m_dlg.RestoreDirectory = value; }
		}

		public string Title
		{
			get { return m_dlg.Title; }
			set { m_dlg.Title = value; }
		}

		public System.Windows.Forms.DialogResult ShowDialog()
		{
			return m_dlg.ShowDialog();
		}

		public System.Windows.Forms.DialogResult ShowDialog(IWin32Window owner)
		{
			return m_dlg.ShowDialog(owner);
		}

		public string FileName
		{
			get { return m_dlg.FileName; }
		}

		#endregion
	}
}
