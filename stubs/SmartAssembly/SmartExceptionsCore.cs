// Stand-in for the SmartAssembly exception-reporting runtime (SmartAssembly.SmartExceptionsCore):
// only the members this project calls. It hooks unhandled exceptions, hands them to the attached
// handler and records each report it is given; nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security;
using System.Text;
using System.Windows.Forms;
using SmartAssembly.ReportException;

namespace SmartAssembly.SmartExceptionsCore
{
  public abstract class UnhandledExceptionHandler
  {
    static UnhandledExceptionHandler s_handler;
    static bool s_hooked;

    internal static UnhandledExceptionHandler Current { get { return s_handler; } }

    public static void AttachExceptionHandler(UnhandledExceptionHandler handler)
    {
      s_handler = handler;
      if (s_hooked) return;
      s_hooked = true;
      try
      {
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
      }
      catch (InvalidOperationException)
      {
        // A window already exists on this thread; the mode stays as it is.
      }
      Application.ThreadException += (sender, e) => s_handler.Report(e.Exception);
      AppDomain.CurrentDomain.UnhandledException += (sender, e) => s_handler.Report(e.ExceptionObject as Exception);
    }

    internal void Report(Exception ex)
    {
      try
      {
        OnReportException(new ReportExceptionEventArgs(this, ex));
      }
      catch (Exception fatal)
      {
        OnFatalException(new FatalExceptionEventArgs(fatal));
      }
    }

    internal Guid UserId { get { return GetUserID(); } }

    protected abstract void OnSecurityException(SecurityExceptionEventArgs e);
    protected abstract void OnReportException(ReportExceptionEventArgs e);
    protected abstract void OnFatalException(FatalExceptionEventArgs e);

    protected virtual Guid GetUserID()
    {
      return Guid.Empty;
    }
  }

  public class ReportExceptionEventArgs : EventArgs
  {
    readonly UnhandledExceptionHandler m_handler;
    readonly List<KeyValuePair<string, string>> m_properties = new List<KeyValuePair<string, string>>();

    public ReportExceptionEventArgs(UnhandledExceptionHandler handler, Exception exception)
    {
      m_handler = handler;
      Exception = exception;
    }

    public Exception Exception { get; private set; }

    public void AddCustomProperty(string name, string value)
    {
      lock (m_properties) m_properties.Add(new KeyValuePair<string, string>(name, value));
    }

    /// <summary>Records the report as text in <see cref="ExceptionReporting.SentReports"/> and the trace.</summary>
    public bool SendReport()
    {
      var text = new StringBuilder();
      text.AppendLine("Time: " + DateTime.Now.ToString("o"));
      if (m_handler != null) text.AppendLine("UserID: " + m_handler.UserId);
      lock (m_properties)
        foreach (var p in m_properties) text.AppendLine(p.Key + ": " + p.Value);
      text.AppendLine(Convert.ToString(Exception));
      lock (ExceptionReporting.SentReports) ExceptionReporting.SentReports.Add(text.ToString());
      Trace.WriteLine(text.ToString(), "ErrorReport");
      return true;
    }
  }

  public class SecurityExceptionEventArgs : EventArgs
  {
    public SecurityExceptionEventArgs(string securityMessage, bool canContinue)
    {
      SecurityMessage = securityMessage;
    }

    public string SecurityMessage { get; private set; }
    public SecurityException SecurityException { get; private set; }
  }

  public class FatalExceptionEventArgs : EventArgs
  {
    public FatalExceptionEventArgs(Exception fatalException)
    {
      FatalException = fatalException;
    }

    public Exception FatalException { get; private set; }
  }
}

namespace SmartAssembly.ReportException
{
  using SmartAssembly.SmartExceptionsCore;

  public static class ExceptionReporting
  {
    /// <summary>Text of every report sent in this process (nothing leaves the machine).</summary>
    public static readonly List<string> SentReports = new List<string>();

    /// <summary>Reports a handled exception through the attached handler, or records it directly.</summary>
    public static void Report(Exception ex)
    {
      var handler = UnhandledExceptionHandler.Current;
      if (handler != null)
        handler.Report(ex);
      else
        new ReportExceptionEventArgs(null, ex).SendReport();
    }
  }
}
