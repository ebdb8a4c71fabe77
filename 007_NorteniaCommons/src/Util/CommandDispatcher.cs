/*
 * Routes a command to the action registered for it and runs that action on a target supplied by
 * the caller. Commands that have no action go to the not-found handler fixed at construction, and
 * OnNotFoundDoNothing and OnNotFoundThrow are two ready-made handlers.
 */
using System;
using System.Collections.Generic;

namespace Nortenia.Commons.Util
{
  public class CommandDispatcher<CommandT, TargetT>
  {
    public static Action<CommandT> OnNotFoundDoNothing
    {
      get
      {
        return s_ignore;
      }
    }

    public static Action<CommandT> OnNotFoundThrow
    {
      get
      {
        return s_throw;
      }
    }

    private static readonly Action<CommandT> s_ignore = param => { };

    private static readonly Action<CommandT> s_throw =
      t => { throw new NotSupportedException("No action for " + t); };

    private readonly Dictionary<CommandT, Action<TargetT>> m_actions =
      new Dictionary<CommandT, Action<TargetT>>();

    private readonly Action<CommandT> m_onNotFound;

    public CommandDispatcher( Action<CommandT> onNotFound )
    {
      m_onNotFound = onNotFound;
    }

    public bool CanHandle( CommandT command )
    {
      return m_actions.ContainsKey( command );
    }

    /// <summary>
    /// Virtual so a subclass can supply actions beyond the dictionary; CanHandle reads only the
    /// dictionary and does not see those actions.
    /// </summary>
    protected virtual Action<TargetT> GetAction( CommandT command )
    {
      if ( m_actions.ContainsKey( command ) )
      {
        return m_actions[ command ];
      }
      else
      {
        return null;
      }
    }

    public void Dispatch( CommandT command, TargetT target )
    {
      Action<TargetT> action = GetAction( command );
      // A null action, whether never registered or registered as null, takes the not-found path.
      if ( null == action )
      {
        m_onNotFound( command );
      }
      else
      {
        action( target );
      }
    }

    /// <summary>
    /// Registering the same command again replaces the earlier action.
    /// </summary>
    public void RegisterAction( CommandT command, Action<TargetT> action )
    {
      m_actions[ command ] = action;
    }
  }
}
