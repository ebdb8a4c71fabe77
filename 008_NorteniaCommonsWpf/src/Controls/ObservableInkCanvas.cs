/*
 * An InkCanvas that reports child additions and removals through ChildrenChanged and maps
 * selection on and off to the Select and None editing modes. AddChild, InsertChild and the removal
 * methods change Children first, then raise one event carrying the affected elements. The Delete
 * command is bound so that, in Select mode, the selected elements go through the same removal
 * path. FindCanvasChild walks up from any node to the direct child of this canvas that contains
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Nortenia.CommonInterfaces.UI;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Wpf.Controls
{
  public class ObservableInkCanvas : InkCanvas, IInputElementContainer, ISupportSelectableObjects
  {
    public event EventHandler<ChildrenChangedEventArgs> ChildrenChanged;

    /// <summary>
    /// Set while AddChild runs; a nested AddChild during that time is ignored and returns 0.
    /// </summary>
    private readonly Flag m_addingChildFlag = new Flag();

    /// <summary>
    /// Shared empty list for the unused side of an event, so Added and Removed are both non-null in
    /// every event raised here.
    /// </summary>
    private static readonly ReadOnlyCollection<UIElement> EmptySetOfElements = new ReadOnlyCollection<UIElement>( new UIElement[] { } );

    /// <summary>
    /// In every event raised by this class, one of the two lists holds the changed elements and the
    /// other is EmptySetOfElements.
    /// </summary>
    public class ChildrenChangedEventArgs : EventArgs
    {
      public ReadOnlyCollection<UIElement> Added;
      public ReadOnlyCollection<UIElement> Removed;
    }

    public ObservableInkCanvas()
    {
      // Routes ApplicationCommands.Delete to the removal of the selected elements;
      // CanDeleteFromCanvas enables it only in Select mode.
      CommandBindings.Add( new CommandBinding( ApplicationCommands.Delete, DeleteFromCanvas, CanDeleteFromCanvas ) );
    }


    #region ISupportSelectableObjects Members

    public bool IsSelectEnabled
    {
      get
      {
        return EditingMode == InkCanvasEditingMode.Select;
      }
    }

    public void EnableSelect()
    {
      EditingMode = InkCanvasEditingMode.Select;
    }

    public void DisableSelect()
    {
      // None turns off ink drawing and erasing as well, not only selection.
      EditingMode = InkCanvasEditingMode.None;
    }





    #endregion


    private void CanDeleteFromCanvas( Object sender, CanExecuteRoutedEventArgs e )
    {
      e.CanExecute = ( EditingMode == InkCanvasEditingMode.Select );
    }

    private void DeleteFromCanvas( object sender, ExecutedRoutedEventArgs e )
    {
      RemoveSelectedElements();
    }

    private void RemoveSelectedElements()
    {
      ReadOnlyCollection<UIElement> elements = GetSelectedElements();
      if( 0 == elements.Count )
        return;
      // The copy becomes the Removed list of the event raised by RemoveElements.
      List<UIElement> elementsToRemove = new List<UIElement>( elements );
      RemoveElements( elementsToRemove );
    }

    public void ClearSelection()
    {
      // Selecting an empty array leaves nothing selected.
      Select( new UIElement[] { } );
    }

    private void OnInkCanvasChildrenChanged( ChildrenChangedEventArgs e )
    {
      // Copying the delegate to a local before the null check keeps an unsubscribe between check
      // and call from making the invoke fail.
      EventHandler<ChildrenChangedEventArgs> handler = ChildrenChanged;
      if( null != handler )
      {
        handler( this, e );
      }
    }

    bool ISupportSelectableObjects.IsHitTestVisible { get => this.IsHitTestVisible;
      set => this.IsHitTestVisible = value;
    }

    /// <summary>
    /// Returns 1 when the element was added and raised an event, and 0 when the call was ignored
    /// because an AddChild on this canvas is already in progress. The flag is held by the AutoFlag
    /// scope for the using block.
    /// </summary>
    public int AddChild( UIElement element )
    {
      //It would be great if we didn't need this clause but we get a stackoverflow without it as things get reentrant
      if( m_addingChildFlag.IsTrue )
        return 0;

      using(AutoFlag.On(m_addingChildFlag))
      {
        Children.Add( element );
        NotifyChildAdded( element );
        return 1;
      }
    }

    private void NotifyChildAdded( UIElement element )
    {
      OnInkCanvasChildrenChanged( new ChildrenChangedEventArgs
      {
        Added = new ReadOnlyCollection<UIElement>( new[] { element } ),
        Removed = EmptySetOfElements
      } );
    }

    public void InsertChild( int index, UIElement element )
    {
      // The index follows Children.Insert, so a value below 0 or above Count throws.
      Children.Insert( index, element );
      NotifyChildAdded( element );
    }

    public void RemoveChild( UIElement element )
    {
      RemoveElements( element );
    }

    public void RemoveChildAt( int index )
    {
      // Looks the element up so that removal goes through RemoveElements and raises the event; an
      // out-of-range index throws from the indexer.
      RemoveElements( Children[index] );
    }

    public void ClearChildren()
    {
      Children.Clear();
    }

    public UIElement ChildAt( int index )
    {
      return Children[ index ];
    }

    /// <summary>
    /// The params overload lets one element be passed directly; it is wrapped in a list for the
    /// main overload.
    /// </summary>
    private void RemoveElements( params UIElement[] elementsToRemove )
    {
      RemoveElements( new List<UIElement>( elementsToRemove ) );
    }

    private void RemoveElements( IList<UIElement> elementsToRemove )
    {
      // An empty request changes nothing and raises no event.
      if( elementsToRemove.Count == 0 )
        return;

      foreach( UIElement view in elementsToRemove )
      {
        Children.Remove( view );
      }

      ChildrenChangedEventArgs e = new ChildrenChangedEventArgs
      {
        Removed = new ReadOnlyCollection<UIElement>( elementsToRemove ),
        Added = EmptySetOfElements
      };
      OnInkCanvasChildrenChanged( e );
    }

    /// <summary>
    /// Climbs from depObj toward the root, using the visual tree for Visual and Visual3D nodes and
    /// the logical tree otherwise. It stops at the first UIElement that is a direct child of this
    /// canvas, and returns null if the root is reached without one.
    /// </summary>
    public UIElement FindCanvasChild( DependencyObject depObj )
    {
      while( depObj != null )
      {
        UIElement elementUnderMouse = depObj as UIElement;
        if( null != elementUnderMouse )
        {
          if( Children.Contains( elementUnderMouse ) )
          {
            break;
          }
        }
        if( depObj is Visual || depObj is System.Windows.Media.Media3D.Visual3D )
          depObj = VisualTreeHelper.GetParent( depObj );
        else
          depObj = LogicalTreeHelper.GetParent( depObj );
      }

      return depObj as UIElement;
    }

    public void SetPosition( UIElement element, double x, double y )
    {
      // The InkCanvas Left and Top attached properties are what place a child inside an InkCanvas.
      InkCanvas.SetLeft( element, x );
      InkCanvas.SetTop( element, y );
    }
  }
}
