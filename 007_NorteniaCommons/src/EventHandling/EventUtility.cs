/*
 * Extension helpers for raising events: null-checked synchronous firing, firing marshalled onto a
 * control's thread, and firing from a thread-pool thread with errors reported through a callback.
 * The marshalling overloads cast the plain three-argument FireEvent to StandardHandler or
 * GenericHandler and hand it to Control.Invoke, so the handler runs on the control's thread.
 * FireEventAsync gives the work to a nested SafeInvoker, which holds every argument and calls the
 * marshalling overload from the pool.
 */
using System;
using System.Windows.Forms;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.Commons.EventHandling
{
  public static class EventUtility
  {
    /// <summary>
    /// These delegate types match the plain three-argument FireEvent overloads; casting a method
    /// group to one of them picks the overload that Control.Invoke will run.
    /// </summary>
    public delegate void StandardHandler<EventArgsT>( EventHandler handler, object sender, EventArgsT args ) where EventArgsT : EventArgs;
    public delegate void GenericHandler<EventArgsT>( EventHandler<EventArgsT> handler, object sender, EventArgsT args ) where EventArgsT : EventArgs;
    public delegate void OnError(string message, Exception ex);

    /// <summary>
    /// Fires an event in a thread safe manner. Does not worry about marshalling event across controls.
    /// </summary>
    /// <param name="handler">Method to invoke</param>
    /// <param name="sender">The object sending the event</param>
    /// <param name="args">Arguments of the event</param>
    public static void FireEvent<EventArgsT>(this EventHandler<EventArgsT> handler, object sender, EventArgsT args) where EventArgsT : EventArgs
    {
      // A null handler means there are no subscribers, so firing does nothing.
      if( null != handler )
      {
        handler.Invoke( sender, args );
      }
    }

    public static void FireEvent<EventArgsT>(this EventHandler handler, object sender, EventArgsT args) where EventArgsT : EventArgs
    {
      if( null != handler )
      {
        handler.Invoke( sender, args );
      }
    }

    public static void FireEventWithObject<ObjT>( this EventHandler<ObjectEventArgs<ObjT>> handler, object sender, ObjT obj )
    {
      FireEvent( handler, sender, new ObjectEventArgs<ObjT>( obj ) );
    }

    public static void FireEvent<EventArgsT>(this EventHandler handler, object sender, EventArgsT args, Control controlForGuiEventMarshalling) where EventArgsT : EventArgs
    {
      if( null != controlForGuiEventMarshalling && controlForGuiEventMarshalling.InvokeRequired )
      {
        // Control.Invoke blocks until the UI thread has run the handler, so exceptions thrown
        // there come back to this caller.
        controlForGuiEventMarshalling.Invoke( (StandardHandler<EventArgsT>)(FireEvent), new object[] { handler, sender, args } );
      }
      else
      {
        FireEvent( handler, sender, args );
      }
    }

    public static void FireEvent<EventArgsT>(this EventHandler<EventArgsT> handler, object sender, EventArgsT args, Control controlForGuiEventMarshalling) where EventArgsT : EventArgs
    {
      if( null != controlForGuiEventMarshalling && controlForGuiEventMarshalling.InvokeRequired )
      {
        controlForGuiEventMarshalling.Invoke( (GenericHandler<EventArgsT>)(FireEvent<EventArgsT>), new object[] { handler, sender, args } );
      }
      else
      {
        FireEvent( handler, sender, args );
      }
    }
 
    public static void FireEventAsync<EventArgsT>(EventHandler<EventArgsT> handler, object sender, EventArgsT args, Control controlForGuiEventMarshalling, OnError onError) where EventArgsT : EventArgs
    {
      if (null != handler)
      {
        var safeCaller = new SafeInvoker<EventArgsT>(handler, sender, args, controlForGuiEventMarshalling, onError);

        // args is passed as the work-item state but is ignored, since SafeInvoker already holds
        // it. When a control is given, the pool thread then blocks in Control.Invoke until the UI
        // thread has run the handler.
        System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( safeCaller.Invoke ), args );
      }
    }

    class SafeInvoker<EventArgsT> where EventArgsT : EventArgs
    {
      private EventHandler<EventArgsT> m_handler;
      private object m_sender;
      private EventArgsT m_args;
      private Control m_controlForGuiEventMarshalling;
      private OnError m_onError;

      public SafeInvoker( EventHandler<EventArgsT> handler, object sender, EventArgsT args, Control controlForGuiEventMarshalling, OnError onError )
      {
        m_handler = handler;
        m_sender = sender;
        m_args = args;
        m_controlForGuiEventMarshalling = controlForGuiEventMarshalling;
        m_onError = onError;
      }

      public void Invoke( object ignored )
      {
        try
        {
          FireEvent<EventArgsT>( m_handler, m_sender, m_args, m_controlForGuiEventMarshalling );
        }
        catch (Exception ex)
        {
          // Without an onError callback, exceptions from the handler are swallowed, because
          // nothing else catches them on the pool thread.
          if( null != m_onError )
          {
            m_onError( "Error on asynchronous event handler invocation.", ex );
          }
        }
      }
    }
  }
}
