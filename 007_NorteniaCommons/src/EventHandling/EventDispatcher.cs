/*
 * Routes event payloads to one handler per payload type. Handlers are stored under the full name
 * of their argument type; DeliverEvent looks that name up, wraps the payload in ObjectEventArgs
 * and invokes the handler, logging any exception it throws. A payload with no registered handler
 * goes to the single default handler if one is set. Otherwise it is dropped, with one warning per
 * type. Handlers tied to a control are wrapped so that calls from other threads are posted to that
 * control's thread.
 */
using System;
using System.Collections.Generic;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces.EventHandling;
using System.Windows.Forms;

namespace Nortenia.Commons.EventHandling
{
  /// <summary>
  /// Class that acts as a central event broker.
  /// </summary>
  public class EventDispatcher : IEventDispatcher
  {
    /// <summary>
    /// Holds one delegate per key: registering again for the same argument type replaces the
    /// previous handler instead of adding to it.
    /// </summary>
    private readonly Dictionary<string, Delegate> m_handlersByArgType = new Dictionary<string, Delegate>();
    private readonly List<string> m_ignoredPayloadTypes = new List<string>();
    private EventHandler m_defaultHandler;
    private readonly LogHelper m_logger = new LogHelper(typeof(EventDispatcher));

    public void AddNonGuiEventHandler<EventArgsT>(EventHandler<ObjectEventArgs<EventArgsT>> handler) where EventArgsT : class
    {
      // Passing null as the control leaves the handler unwrapped, so it runs on whatever thread
      // calls DeliverEvent.
      AddEventHandler<EventArgsT, Control>(handler, null);
    }

    public void AddGuiEventHandler<EventArgsT, ControlT>(EventHandler<ObjectEventArgs<EventArgsT>> handler, ControlT inThisControlsThread)
      where EventArgsT : class
      where ControlT : class    
    {
      AddEventHandler<EventArgsT, ControlT>(handler, inThisControlsThread);
    }

    public void AddDefaultEventHandler(EventHandler handler)
    {
      m_defaultHandler = handler;
    }

    private void AddEventHandler<EventArgsT, ControlT>(EventHandler<ObjectEventArgs<EventArgsT>> handler, ControlT inThisControlsThread)
      where EventArgsT : class
      where ControlT : class
    {
      Delegate handlerDelegate = handler;
      Control uiThreadCtrl = inThisControlsThread as Control;
      if (uiThreadCtrl != null)
      {
        // Create wrapper delegate that marshalls invocation call if required...
        handlerDelegate = new EventHandler<ObjectEventArgs<EventArgsT>>(
            delegate( object sender, ObjectEventArgs<EventArgsT> args )
            {
              if( uiThreadCtrl.InvokeRequired )
              {
                // BeginInvoke queues the call and returns at once, so DeliverEvent does not wait
                // for GUI handlers, and exceptions they throw never reach CheckedInvoke.
                uiThreadCtrl.BeginInvoke( handler, sender, args );
              }
              else
              {
                handler( sender, args );
              }
            } );
      }

      string argsType = typeof( EventArgsT ).FullName;
      m_handlersByArgType[argsType] = handlerDelegate;
    }

    public void DeliverEvent<EventArgT>(object sender, EventArgT eventArgs) where EventArgT : class
    {
      if( null == eventArgs )
      {
        return;
      }

      // The lookup uses the static type argument, not the payload's runtime type, so a payload
      // passed as a base type reaches the base type's handler.
      string argsType = typeof( EventArgT ).FullName;

      if( m_handlersByArgType.ContainsKey( argsType ) )
      {
        Delegate handler = m_handlersByArgType[argsType];
        CheckedInvoke<ObjectEventArgs<EventArgT>>( handler, sender, new ObjectEventArgs<EventArgT>( eventArgs ) );
      }
      else if( null != m_defaultHandler )
      {
        CheckedInvoke<EventArgT>( m_defaultHandler, sender, eventArgs );
      }
      else if( !m_ignoredPayloadTypes.Contains( argsType ) )
      {
        m_ignoredPayloadTypes.Add( argsType );
        m_logger.LogWarningFormat(
          @"Received event of an unexpected type: {0}.  Ignoring message for backwards compatibility's sake.  Will not log again in this process.",
          argsType );
      }
    }

    private void CheckedInvoke<EventArgsT>( Delegate handler, object sender, EventArgsT args )
    {
      try
      {
        handler.DynamicInvoke( sender, args );
      }
      catch (Exception e)
      {
        m_logger.LogError( CommonsError.EventHandling.EVENT_DELIVERY_FAILURE, "Error on: " + args, e );
      }
    }
  }
}
