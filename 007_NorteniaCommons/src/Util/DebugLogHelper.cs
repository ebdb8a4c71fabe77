/*
 * Implements ILogHelper by passing each plain or formatted message, tagged ERROR, WARNING, DEBUG
 * or INFO, to one of two private helpers. The helpers, like the overloads that take an exception,
 * an error code or ErrorInfo, have empty bodies, so no call produces output.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.Commons.Util
{
  public class DebugLogHelper : ILogHelper
  {
    public void LogError( int rfErrorCode, Exception ex )
    {
    }

    public void LogError( int rfErrorCode, string context, Exception ex )
    {
    }

    public void LogError( string msg )
    {
      LogSimpleMessage( "ERROR", msg );
    }

    public void LogError( string msg, Exception ex )
    {
    }

    public void LogError( ErrorInfo err )
    {
    }

    /// <summary>
    /// Arguments reach the helper unformatted and no string.Format runs, so a mismatched format
    /// string raises no error here.
    /// </summary>
    public void LogErrorFormat( string msg, params object[] args )
    {
      LogParameterizedMessage( "ERROR", msg, args );
    }

    public void LogErrorFormat( Exception ex, string msg, params object[] args )
    {
    }
    
    /// <summary>
    /// Shared sink for the four unformatted methods; any output added here applies to all four
    /// severities at once.
    /// </summary>
    private static void LogSimpleMessage( string severity, string msg )
    {

    }

    private static void LogParameterizedMessage( string severity, string msg, params object[] args )
    {

    }

    public void LogWarning( string msg )
    {
      LogSimpleMessage( "WARNING", msg );
    }

    public void LogWarningFormat( string msg, params object[] args )
    {
      LogParameterizedMessage( "WARNING", msg, args );
    }

    public void LogDebug( string msg )
    {
      LogSimpleMessage( "DEBUG", msg );
    }

    public void LogDebugFormat( string msg, params object[] args )
    {
      LogParameterizedMessage( "DEBUG", msg, args );
    }

    public void LogInfo( string msg )
    {
      LogSimpleMessage( "INFO", msg );
    }

    public void LogInfoFormat( string msg, params object[] args )
    {
      LogParameterizedMessage( "INFO", msg, args );
    }

    public void LogAppStartup()
    {
    }

    public void LogAppShutdown()
    {
    }
  }
}
