/*
 * Delegates for showing a form modelessly, or as a dialog that returns a DialogResult.
 */
using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
	public delegate void FormShowDelegate();
	public delegate DialogResult FormShowDialogDelegate();
}
