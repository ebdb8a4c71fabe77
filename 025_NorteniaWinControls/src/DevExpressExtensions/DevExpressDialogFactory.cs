/*
 * Implements IDialogFactory by wrapping a standard WinForms OpenFileDialog and returning new
 * XtraMessageBoxUtility and XtraMessageBoxEx objects.
 */
using System.Windows.Forms;
using Nortenia.Commons.UI;

namespace Nortenia.WinControls.DevExpressExtensions
{
  /// <summary>
  /// A DialogFactory that returns DevExpress dialogs.
  /// </summary>
  public class DevExpressDialogFactory : IDialogFactory
  {
    public IOpenFileDialog CreateOpenFileDialog()
    {
      // Each call builds a new object; nothing is cached or shared between calls.
      return new WinFormsOpenFileDialog( new OpenFileDialog());
    }

    public IMessageBox CreateMessageBox()
    {
      return new XtraMessageBoxUtility();
    }

    public IMessageBoxEx CreateMessageBoxEx()
    {
      return new XtraMessageBoxEx();
    }
  }
}
