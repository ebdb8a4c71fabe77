/*
 * Runs a stored delegate on the thread that owns a given control: when called from another thread,
 * each Invoke overload re-enters itself through Control.Invoke, which blocks until the UI thread
 * has run it, and on that thread passes the arguments to the handler with DynamicInvoke.
 */
using System;
using System.Windows.Forms;

namespace Nortenia.Commons.Delegates
{
  public class GuiInvoker<ArgT>
  {
    private delegate void SelfInvoker( ArgT arg );

    private Control m_receivingControl;
    private Delegate m_handler;

    public GuiInvoker( Control receivingControl, Delegate handler )
    {
      m_receivingControl = receivingControl;
      m_handler = handler;
    }

    public void Invoke( ArgT arg )
    {
      if( null != m_handler )
      {
        if( m_receivingControl.InvokeRequired )
        {
          // On the UI thread the re-entered call finds InvokeRequired false and takes the
          // DynamicInvoke branch.
          m_receivingControl.Invoke( (SelfInvoker)Invoke, arg );
        }
        else
        {
          m_handler.DynamicInvoke( new object [] { arg } );
        }
      }
    }

    public void Invoke( object sender, ArgT args )
    {
      if( null != m_handler )
      {
        if( m_receivingControl.InvokeRequired )
        {
          m_receivingControl.Invoke( (Action<object, ArgT>)Invoke, sender, args );
        }
        else
        {
          m_handler.DynamicInvoke( new object[] { sender, args } );
        }
      }
    }
  }
}
