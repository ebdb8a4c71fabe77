using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Nortenia.Commons.UI;

namespace Nortenia.WinControls.DevExpressExtensions
{
  /// <summary>
  /// IMessageBox over XtraMessageBox, the message box that matches the DevExpress forms.
  /// </summary>
  public class XtraMessageBoxUtility : MessageBoxUtility
  {
    protected override DialogResult Show( IWin32Window parent, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
    {
      return XtraMessageBox.Show( parent, message, caption, buttons, icon );
    }
  }
}
