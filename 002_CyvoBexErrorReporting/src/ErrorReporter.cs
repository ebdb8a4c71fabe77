using System;
using System.Threading;
using System.Windows.Forms;
using CyvoBex.ErrorReporting;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Config;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Config;
using SmartAssembly.ReportException;
using System.Net.NetworkInformation;

namespace CyvoBex.ErrorReporting
{
  /// <summary>
  /// Helper class to log errors and potentially report them to the developers.
  /// </summary>
  public class ErrorReporter : IErrorReporter
  {
    private LogHelper m_logger = new LogHelper("Nortenia.CyvoBex.ErrorReporter");
    const string ContextMessageKey = @"ContextMessage";
    const string IsSilentKey = @"IsSilent";
    private readonly IntervalBasedCounter m_exceptionPromptCounter = new IntervalBasedCounter(TimeSpan.FromHours(1));

    public LogHelper Logger
    {
      set { m_logger = value; }
    }

    /// <summary>
    /// Handles a standard Thread UnhandledException event so it can be used as the handler.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void OnUnhandledException(object sender, ThreadExceptionEventArgs e)
    {
      ReportError(e.Exception);
    }

    /// <summary>
    /// Handles a standard AppDomain UnhandledException event so it can be used as the handler.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void OnNonGuiUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      ReportError((Exception)e.ExceptionObject);
    }

    private void SafeLogError(string msg, Exception ex)
    {
      try
      {
        if (null == m_logger) return;
        m_logger.LogError(msg, ex);
      }
      //Be sure not to let the crash reporter cause crashes
      catch (Exception)
      {
        try
        {
#if !DEBUG
            // OK, let's not worry about a little lost diagnostics data and just continue.
#else
          throw;
#endif
        }
        //Be sure not to let the crash reporter cause crashes
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Attach an additional message to an exception which explains the context in which a non-fatal error occured
    /// in our application.  When the exception name an stacktrace are just a bit to generic, this provides
    /// some extra detail.
    /// </summary>
    /// <param name="ex"></param>
    /// <returns></returns>
    static public string GetContextMessage(Exception ex)
    {
      if (ex.Data.Contains(ContextMessageKey))
        return ex.Data[ContextMessageKey] as string;
      else
        return null;
    }

    static public void SetContextMessage(Exception ex, string msg)
    {
      ex.Data[ContextMessageKey] = msg;
    }

    static public bool GetIsSilent(Exception ex)
    {
      return ex.Data.Contains(IsSilentKey) && (bool) ex.Data[IsSilentKey];
    }

    static public void SetIsSilent(Exception ex, bool isSilent)
    {
      ex.Data[IsSilentKey] = isSilent;
    }

    /// <summary>
    /// Log an exception, and send a silent report to the developers if the user has opted in
    /// to anonymous reports.  (We do not want to prompt anyone with a crash dialog for a 
    /// region loading error that I'm not too concerned about fixing in production.)
    /// </summary>
    /// <param name="ex"></param>
    public void ReportErrorSilently(Exception ex, ILogHelper logger, string format, params object[] args)
    {
      var msg = string.Format(format, args);
      logger.LogError(msg, ex);

      if (false == CanSendSilently)
      {
        m_logger.LogError("Requested silent error report, but user hasn't logged in.");
        return;
      }

      SetContextMessage(ex, msg);
      SetIsSilent(ex, true);

      DoReportError(ex);
    }

    /// <summary>
    /// Convert an exception to a analytics report with SmartAssembly, optionally prompting the 
    /// user to send the diagnostics.
    /// </summary>
    /// <param name="ex"></param>
    public void ReportError(Exception ex)
    {
      DoReportError(ex);
      
      if (false == ContinueAfterError)
      {
        // An error code of 1 represents an intentional application fault.
        System.Environment.ExitCode = 1;
        Application.Exit(); //exit standard forms message loop
      }
    }

    private void DoReportError(Exception ex)
    {
      if (null != ApplicationConfig.Instance)
      {
        IUXConfig uxConfig = ApplicationConfig.Instance.UxConfig;
        if (null != uxConfig && !uxConfig.PromptToSendError) return;

        int maxExceptionsPerHour = uxConfig == null ? 1 : uxConfig.MaxSendErrorPromptsPerHour;
        if (m_exceptionPromptCounter.Increment() > maxExceptionsPerHour)
        {
          var logCountMsg = string.Format(@"Suppressing prompt for diagnostics.  Already hit our max {0} for this interval ({1}).", maxExceptionsPerHour, m_exceptionPromptCounter.Interval);
          SafeLogError(logCountMsg, ex);
          return;
        }
      }

      SafeLogError("Reporting error via SmartAssembly.", ex);
      SmartAssembly.ReportException.ExceptionReporting.Report(ex);
    }

    /// <summary>
    /// Gets/Sets whether the app should continue or terminate after reporting a crash.  For some test automation, we need
    /// to allow continuation after an error in order to capture the stack trace of the error state and avoid terminating
    /// the testcase.
    /// </summary>
    public bool ContinueAfterError { get; set; }

    /// <summary>
    /// Returns true if and only if we can gather any required anonymous user data and either
    /// upload it to our servers or have it uploaded by SmartAssembly.
    /// </summary>
    public static bool CanSendSilently
    {
      get { return AnalyticsOptIn.IsOptedIn; }
    }

    /// <summary>
    /// Immediately reports diagnostics information to the SmartAssembly server, 
    /// both logs and collected data.
    /// </summary>
    public void CollectAndReportDiagnostics()
    {
      m_logger.LogDebug(@"Reporting diagnostics via SmartAssembly");
      Exception diagnosticsException = new DiagnosticsException();
      ExceptionReporting.Report(diagnosticsException);
    }

    class DiagnosticsException : Exception
    { }
  }
}
