/*
 * Adapts WPF MouseEventArgs to IMouseEventArgs by forwarding the position and Handled flag.
 * Instances are created through the replaceable static WrapFunction, which the static constructor
 * and Reset set to the plain wrapper. Callers going through Wrap can therefore be handed another
 * implementation until Reset is called.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Nortenia.Commons.Wpf.Controls
{
  public class MouseEventArgsWrapper : IMouseEventArgs
  {
    private MouseEventArgs m_args;

    static MouseEventArgsWrapper()
    {
      Reset();
    }

    public static void Reset()
    {
      WrapFunction = args => new MouseEventArgsWrapper( args );
    }

    public MouseEventArgsWrapper( MouseEventArgs args )
    {
      m_args = args;
    }

    public Point GetPosition( IInputElement relativeTo )
    {
      return m_args.GetPosition( relativeTo );
    }

    public bool Handled
    {
      get
      {
        return m_args.Handled;
      }
      set
      {
        m_args.Handled = value;
      }
    }

    public static Func<MouseEventArgs, IMouseEventArgs> WrapFunction
    {
      get;
      set;
    }

    public static IMouseEventArgs Wrap( MouseEventArgs args )
    {
      // If WrapFunction has been set to null, this invoke throws.
      return WrapFunction( args );
    }
  }
}
