/*
 * Implements ILogHelper with an empty body in every method, for use wherever a log helper is
 * required but nothing should be recorded.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.Commons.Util
{
  public class NullLogHelper : ILogHelper
  {
    /// <summary>
    /// Error codes and exceptions are dropped without inspection, so passing null raises nothing.
    /// </summary>
    public void LogError( int rfErrorCode, Exception ex )
    {
    }

    public void LogError( int rfErrorCode, string context, Exception ex )
    {
    }

    public void LogError( string msg )
    {
    }

    public void LogError( string msg, Exception ex )
    {
    }

    public void LogError( ErrorInfo err )
    {
    }

    /// <summary>
    /// Callers still build the argument array before the call, although no formatting takes place.
    /// </summary>
    public void LogErrorFormat( string msg, params object[] args )
    {
    }

    public void LogErrorFormat( Exception ex, string msg, params object[] args )
    {
    }

    public void LogWarning( string msg )
    {
    }

    public void LogWarningFormat( string msg, params object[] args )
    {
    }

    public void LogDebug( string msg )
    {
    }

    public void LogDebugFormat( string msg, params object[] args )
    {
    }

    public void LogInfo( string msg )
    {
    }

    public void LogInfoFormat( string msg, params object[] args )
    {
    }

    public void LogAppStartup()
    {
    }

    public void LogAppShutdown()
    {
    }
  }
}
