/*
 * Contract for an input element that holds child UI elements and can switch a selection mode on
 * and off. It raises ChildrenChanged when children are added or removed and places a child at
 * given coordinates.
 */
using System;
using System.Windows;

namespace Nortenia.Commons.Wpf.Controls
{
  public interface IInputElementContainer : IInputElement
  {
    event EventHandler<ObservableInkCanvas.ChildrenChangedEventArgs> ChildrenChanged;
    int AddChild( UIElement element );
    void InsertChild( int index, UIElement element );
    void RemoveChild( UIElement element );
    void RemoveChildAt( int index );
    void ClearChildren();
    UIElement ChildAt( int index );
    UIElement FindCanvasChild( DependencyObject depObj );
    bool IsSelectEnabled { get; }
    void EnableSelect();
    void DisableSelect();

    void SetPosition( UIElement element, double x, double y );
  }
}
