using System;
using Nortenia.CommonInterfaces;

namespace CyvoBex.ErrorReporting
{
  public static class ErrorReportingInvoker
  {
    /// <summary>
    /// Runs the action; an exception it throws is logged and reported silently, and the caller
    /// goes on.
    /// </summary>
    public static void Invoke(Action action, ILogHelper logger, string format, params object[] args)
    {
      try
      {
        action();
      }
      catch (Exception e)
      {
        new ErrorReporter().ReportErrorSilently(e, logger, format, args);
      }
    }
  }
}
