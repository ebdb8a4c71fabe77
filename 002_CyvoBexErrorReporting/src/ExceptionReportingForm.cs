using System;
using System.Drawing;
using System.Windows.Forms;
using SmartAssembly.SmartExceptionsCore;

namespace CyvoBex.ErrorReporting
{
  /// <summary>
  /// Asks the user whether to send a report for an error, with their name and e-mail address or
  /// anonymously.
  /// </summary>
  public class ExceptionReportingForm : Form
  {
    readonly ReportExceptionEventArgs m_reportArgs;
    readonly TextBox m_userName = new TextBox();
    readonly TextBox m_emailAddress = new TextBox();
    readonly CheckBox m_sendAnonymously = new CheckBox();

    public ExceptionReportingForm(UnhandledExceptionHandler handler, ReportExceptionEventArgs e)
    {
      // Kept so SendReport can attach the user's details to, and send through, the same event
      // arguments that raised this dialog.
      m_reportArgs = e;
      Text = ErrorReportingResources.str_ErrorReportTitle;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterScreen;
      MinimizeBox = MaximizeBox = false;
      ClientSize = new Size(420, 250);

      // The message resource takes the exception message as its {0} placeholder.
      var message = new Label { Location = new Point(12, 12), Size = new Size(396, 90), Text = string.Format(ErrorReportingResources.str_ErrorReportMessage, e.Exception.Message) };
      var nameLabel = new Label { Location = new Point(12, 110), Size = new Size(100, 20), Text = ErrorReportingResources.str_UserName };
      m_userName.SetBounds(120, 108, 288, 20);
      var emailLabel = new Label { Location = new Point(12, 138), Size = new Size(100, 20), Text = ErrorReportingResources.str_EmailAddress };
      m_emailAddress.SetBounds(120, 136, 288, 20);
      m_sendAnonymously.SetBounds(120, 164, 288, 20);
      m_sendAnonymously.Text = ErrorReportingResources.str_SendAnonymously;
      // Ticking the box only disables the two text boxes. Their text is kept, and SendReport
      // decides by the check box alone.
      m_sendAnonymously.CheckedChanged += (s, a) => m_userName.Enabled = m_emailAddress.Enabled = !m_sendAnonymously.Checked;

      var send = new Button { Location = new Point(232, 212), Size = new Size(85, 26), Text = ErrorReportingResources.str_SendReport, DialogResult = DialogResult.OK };
      // The report is sent inside the Click handler, before the dialog closes with OK. Don't Send
      // only closes it with Cancel and sends nothing.
      send.Click += (s, a) => SendReport();
      var dontSend = new Button { Location = new Point(323, 212), Size = new Size(85, 26), Text = ErrorReportingResources.str_DontSend, DialogResult = DialogResult.Cancel };
      AcceptButton = send;
      CancelButton = dontSend;
      Controls.AddRange(new Control[] { message, nameLabel, m_userName, emailLabel, m_emailAddress, m_sendAnonymously, send, dontSend });
    }

    public string UserName
    {
      get { return m_userName.Text; }
      set { m_userName.Text = value; }
    }

    public string EmailAddress
    {
      get { return m_emailAddress.Text; }
      set { m_emailAddress.Text = value; }
    }

    public bool SendAnonymously
    {
      get { return m_sendAnonymously.Checked; }
    }

    void SendReport()
    {
      // The details are added as custom properties before the send, so they travel with this
      // report. Anonymous reports carry neither.
      if (!SendAnonymously)
      {
        m_reportArgs.AddCustomProperty("UserRealName", UserName);
        m_reportArgs.AddCustomProperty("UserEmailAddress", EmailAddress);
      }
      m_reportArgs.SendReport();
    }
  }
}
