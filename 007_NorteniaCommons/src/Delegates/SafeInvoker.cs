using System;
using System.Collections.Generic;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Delegates
{
  /// <summary>
  /// Runs delegates so that a throwing one is logged and the rest still run. Nothing is rethrown to
  /// the caller.
  /// </summary>
  public class SafeInvoker
  {
    private readonly ILogHelper m_logger;

    public SafeInvoker( ILogHelper logger )
    {
      m_logger = logger;
    }

    /// <summary>
    /// getDescription is called only when action throws. The log entry uses a logger named after
    /// the calling type.
    /// </summary>
    public static void LogAndContinueOnError( System.Action action, Func<string> getDescription )
    {
      try
      {
        action();
      }
      catch( Exception e )
      {
        Logger.LogErrorFormat( e, "Error invoking '{0}' ({1} on {2}).", getDescription(), action.Method, action.Target );
      }
    }
    
    /// <summary>
    /// A new LogHelper is built on every access. If the calling type cannot be found, a fixed name
    /// is used instead.
    /// </summary>
    private static LogHelper Logger
    {
      get
      {
        String typeName;
        try
        {
          typeName = SourceInfo.GetCallingType().Name;
        }
        catch (Exception)
        {
          typeName = "LogHelper.UnretrievableType";
        }
        
        return new LogHelper( typeName );
      }
    }

    /// <summary>
    /// Invoke a multicast delegate ignoring any exceptions thrown. Any exceptions thrown
    /// will be logged to error.
    /// </summary>
    public void Invoke( String description, MulticastDelegate mcd, params object[] args )
    {
      // Each handler is invoked on its own, so one failure does not stop the later ones. A null
      // mcd throws before any handler runs.
      foreach( Delegate handler in mcd.GetInvocationList() )
      {
        try
        {
          handler.DynamicInvoke( args );
        }
        catch( Exception e )
        {
          m_logger.LogErrorFormat( "Error invoking delegate for {0}: {1}", description, e );
        }
      }
    }

    /// <summary>
    /// Invoke a enumerable list of delegates ignoring any exceptions thrown. Any exceptions thrown
    /// will be logged to error.
    /// </summary>
    public void Invoke( String description, IEnumerable<GenericDelegate.NoArgs> delegates )
    {
      // The copy lets handlers add to or remove from the source collection without breaking this
      // loop.
      var clone = new List<GenericDelegate.NoArgs>( delegates );

      foreach( var handler in clone )
      {
        try
        {
          handler();
        }
        catch( Exception e )
        {
          m_logger.LogErrorFormat( "Error invoking delegate for {0}: {1}", description, e );
        }
      }
    }

    /// <summary>
    /// Invoke every delegate in a enumerable list of delegates ignoring any exceptions thrown.
    /// Any exceptions thrown will be logged to error.
    /// </summary>
    /// <typeparam name="T">The type of the argument being passed to delegates</typeparam>
    /// <param name="description">Description of all the delegates being invoked</param>
    /// <param name="delegates">list of delegates to invoke</param>
    /// <param name="arg">Argument being passed to all delegates</param>
    public void Invoke<T>( String description, IEnumerable<Action<T>> delegates, T arg )
    {
      // This loop enumerates the caller's collection directly, so it must not change while the
      // handlers run.
      foreach( var handler in delegates )
      {
        try
        {
          handler( arg );
        }
        catch( Exception e )
        {
          m_logger.LogErrorFormat( "Error invoking delegate for {0}: {1}", description, e );
        }
      }
    }

    /// <summary>
    /// Invoke a Get operation ignoring any exceptions thrown. Any exceptions thrown
    /// will be logged to error. Returns default value of T incase of exception.
    /// </summary>
    public T Get<T>( Func<T> func )
    {
      try
      {
        return func();
      }
      catch( Exception e )
      {
        m_logger.LogError( "Error invoking get method.", e );
        // Callers cannot tell a failure from a real default result such as null or 0.
        return default( T );
      }
    }

    /// <summary>
    /// Invoke an action ignoring any exceptions thrown. Any exceptions thrown
    /// will be logged to error.
    /// </summary>
    public void Invoke( String description, Action action )
    {
      try
      {
        action();
      }
      catch( Exception e )
      {
        m_logger.LogErrorFormat( "Error invoking action for {0}: {1}", description, e );
      }
    }
  }
}
