/*
 * A minimal view of a mouse event, with its position and Handled flag, so handlers can accept
 * substitute arguments.
 */
using System.Windows;

namespace Nortenia.Commons.Wpf.Controls
{
  public interface IMouseEventArgs
  {
    Point GetPosition( IInputElement relativeTo );
    bool Handled { get; set; }
  }
}
