/*
 * Handles the exceptions the base handler passes on. Security problems open a security dialog and
 * fatal ones a message box. Ordinary reports are tagged with the user id and a silent flag, then
 * either sent at once on a background thread or shown in a dialog whose edited name and email are
 * saved back. One DataCollector, made in the constructor, serves every callback and GetUserID.
 * AttachApp installs an instance, and returns false after showing a security form if that throws
 * SecurityException.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SmartAssembly.SmartExceptionsCore;
using SmartAssembly.ReportException;
using SmartAssembly;
using System.Security.Principal;
using Nortenia.Commons;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;

namespace CyvoBex.ErrorReporting
{
  public class CyvoBexUnhandledExceptionHandler : UnhandledExceptionHandler
  {
    private readonly DataCollector m_dataCollector;
    readonly ILogHelper m_logger;

    public CyvoBexUnhandledExceptionHandler()
    {
      m_logger = new LogHelper("CyvoBex.ErrorReporting.CyvoBexUnhandledExceptionHandler");
      m_dataCollector = new DataCollector(m_logger);
    }

    /// <summary>
    /// Runs a logging call and swallows anything it throws, so a broken logger cannot raise a new
    /// exception from inside an exception callback.
    /// </summary>
    void LogSafely(Action<ILogHelper> logAction)
    {
      try
      {
        logAction(m_logger);
      }
      // Let's not allow the crash reporter to crash.  :)
      catch (Exception)
      {
      }
    }

    protected override void OnSecurityException(SecurityExceptionEventArgs e)
    {
      LogSafely(x => x.LogError(@"OnSecurityException: " + e.SecurityMessage, e.SecurityException));

      SecurityExceptionForm form = new SecurityExceptionForm(e);
      form.ShowDialog();
    }

    protected override void OnReportException(ReportExceptionEventArgs e)
    {
      LogSafely(x => x.LogError(@"OnReportException: " + e.Exception));
      e.AddCustomProperty("UserId", m_dataCollector.UserId.ToString());

      // Silent only when the exception was marked through ErrorReporter.SetIsSilent and the
      // registry opt-in is set; if either is false, the user is prompted instead.
      var isSilentReport = ErrorReporter.GetIsSilent(e.Exception) && ErrorReporter.CanSendSilently;
      e.AddCustomProperty("IsSilentReport", isSilentReport.ToString());
      if (isSilentReport)
      {
        LogSafely(x => x.LogDebug(@"Processing silent error report."));

        e.AddCustomProperty("UserRealName", m_dataCollector.UserRealName);
        e.AddCustomProperty("UserEmailAddress", m_dataCollector.UserEmailAddress);

        // Sending on a new thread lets the callback return without waiting for the upload, and no
        // dialog is shown on this path.
        new Thread(() => e.SendReport()).Start();
      }
      else
      {
        ExceptionReportingForm form = new ExceptionReportingForm(this, e) { UserName = m_dataCollector.UserRealName, EmailAddress = m_dataCollector.UserEmailAddress };
        form.ShowDialog();

        // BeginUpdates clears the dirty flag and EndUpdates saves only if a setter below changed a
        // value, so both edits cost at most one save.
        if (!form.SendAnonymously)
        {
          m_dataCollector.BeginUpdates();
          // A blank entry is skipped so that clearing the field in the dialog does not erase the
          // stored name; the email check below works the same way.
          if (!string.IsNullOrWhiteSpace(form.UserName) &&
              !Equals(form.UserName, m_dataCollector.UserRealName))
          {
            m_dataCollector.UserRealName = form.UserName;
          }

          if (!string.IsNullOrWhiteSpace(form.EmailAddress) &&
              !Equals(form.EmailAddress, m_dataCollector.UserEmailAddress))
          {
            m_dataCollector.UserEmailAddress = form.EmailAddress;
          }
          m_dataCollector.EndUpdates();
        }
      }
    }

    protected override void OnFatalException(FatalExceptionEventArgs e)
    {
      LogSafely(x => x.LogError(@"OnFatalException: " + e.FatalException));

      MessageBox.Show(
        e.FatalException.ToString(),
        ErrorReportingResources.str_FatalError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    static public bool AttachApp()
    {
      try
      {
        UnhandledExceptionHandler.AttachExceptionHandler(new CyvoBexUnhandledExceptionHandler());
        return true;
      }
      catch (SecurityException)
      {
        try
        {
          Application.EnableVisualStyles();
          SecurityExceptionForm form = new SecurityExceptionForm(new SecurityExceptionEventArgs(ErrorReportingResources.str_SecurityExceptionMessage, false)) {ShowInTaskbar = true};
          form.ShowDialog();
        }
        catch (Exception e)
        {
          // Last resort when the security form itself fails; either way the false return tells the
          // caller that no handler was attached.
          MessageBox.Show(e.ToString(), ErrorReportingResources.str_FatalError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        return false;
      }
    }

    /// <summary>
    /// Same value the reports carry as the UserId property, read from the user config on each call.
    /// </summary>
    protected override Guid GetUserID()
    {
      return m_dataCollector.UserId;
    }
  }
}
