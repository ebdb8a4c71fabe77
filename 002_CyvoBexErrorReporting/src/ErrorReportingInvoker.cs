using System;
using Nortenia.CommonInterfaces;

namespace CyvoBex.ErrorReporting
{
  public static class ErrorReportingInvoker
  {
    /// <summary>
    /// Runs the action and discards any exception it throws, so the caller never sees it.
    /// </summary>
    public static void Invoke(Action action, ILogHelper logger, string format, params object[] args)
    {
      try
      {
        action();
      }
      catch (Exception)
      {
      }
    }
  }
}
