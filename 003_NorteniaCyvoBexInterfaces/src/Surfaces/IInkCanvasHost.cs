/*
 * Holds ink strokes and drawing tool state, clears them, raises StrokeCollectionUpdated with the
 * resulting drawing actions, and exposes itself as a focusable Windows Forms control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Ink;
using Nortenia.Commons.Wpf;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public interface IInkCanvasHost
  {
    void Clear();
    IEnumerable<Stroke> Strokes { get; }

    event EventHandler<ObjectEventArgs<IEnumerable<IDrawingAction>>> StrokeCollectionUpdated;
    DrawingToolsState DrawingToolsState { get; }

    System.Windows.Forms.Control AsControl();
    void SetFocus();
  }
}
