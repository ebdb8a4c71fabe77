using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
   /// <summary>
   /// Since Microsoft decided not to expose a basic model dialog interface, I create one
   /// so that when the showDialog methods are called within PostXML.WinForms.dll, which needs
   /// to hide suporting PostXML.shared.dll classes like OpenFileDialog.
   /// </summary>
	public interface IDialog
	{
		/// <summary>
		/// The overload taking an owner shows the dialog modally over that window.
		/// </summary>
		DialogResult ShowDialog();
		DialogResult ShowDialog(IWin32Window owner);
	}
}
