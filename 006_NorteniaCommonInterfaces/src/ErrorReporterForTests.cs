using System;
using System.Threading;

namespace Nortenia.CommonInterfaces
{
  /// <summary>
  /// Implementation of IErrorReporter that will rethrow the exception.
  /// Amongst other things that means tests using this can trap errors that occur
  /// when shutting down applications.
  /// </summary>
  public class ErrorReporterForTests : IErrorReporter
  {
    /// <summary>
    /// Construct a new new error reporter, initially
    /// will bubble errors.
    /// </summary>
    public ErrorReporterForTests()
    {
      ContinueAfterError = false;
    }

    /// <summary>
    /// Rethrow exception with new stack trace information.
    /// </summary>
    /// <param name="ex">The exception to report and is reported.</param>
    public void ReportError(Exception ex)
    {
      // Rethrowing with throw ex resets the stack trace to this method.
      throw ex;
    }

    /// <summary>
    /// Set to false by the constructor; ReportError throws whatever this holds.
    /// </summary>
    public bool ContinueAfterError { get; set; }

    /// <summary>
    /// Report error by logging only.
    /// </summary>
    public void ReportErrorSilently(Exception ex, ILogHelper logger, string format, params object[] args)
    {
      // The logger must not be null, or this throws.
      logger.LogErrorFormat(ex, format, args);
    }

    /// <summary>
    /// Both unhandled-exception hooks deliberately do nothing.
    /// </summary>
    public void OnUnhandledException(object sender, ThreadExceptionEventArgs e)
    {
    }

    public void OnNonGuiUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
    }
  }
}
