using System.Drawing;
using System.Windows.Forms;
using SmartAssembly.SmartExceptionsCore;

namespace CyvoBex.ErrorReporting
{
  /// <summary>
  /// Tells the user that error reporting was stopped by a security restriction.
  /// </summary>
  public class SecurityExceptionForm : Form
  {
    /// <summary>
    /// Shows only the security message; nothing is sent or retried from here.
    /// </summary>
    public SecurityExceptionForm(SecurityExceptionEventArgs e)
    {
      Text = ErrorReportingResources.str_ErrorReportTitle;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterScreen;
      MinimizeBox = MaximizeBox = ShowInTaskbar = false;
      ClientSize = new Size(380, 140);

      var message = new Label { Location = new Point(12, 12), Size = new Size(356, 80), Text = e.SecurityMessage };
      var ok = new Button { Location = new Point(283, 104), Size = new Size(85, 26), Text = ErrorReportingResources.str_OK, DialogResult = DialogResult.OK };
      // One button answers both Enter and Escape, so either key closes the dialog with OK. There
      // is no other outcome.
      AcceptButton = CancelButton = ok;
      Controls.AddRange(new Control[] { message, ok });
    }
  }
}
