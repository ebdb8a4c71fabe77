/*
 * Contract for a movable object: a settable position and bounds with change events, plus its
 * Offset from the starting position.
 */
using System;
using System.Windows;

namespace Nortenia.Commons.Wpf.Shapes
{
  public interface ISupportPosition
  {
    Point Position { get; set; }
    Rect Bounds { get; set; }

    event EventHandler PositionChanged;
    event EventHandler BoundsChanged;

    Point Offset { get; }
  }
}
