using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.Surface.View
{
  /// <summary>
  /// A command on surface objects. The view binds it for its selection: it can run when it
  /// applies to one of the selected objects, and running it acts on each object it applies to.
  /// </summary>
  public abstract class SurfaceObjectCommand : RoutedCommand
  {
    protected SurfaceObjectCommand( string name )
      : base( name, typeof( SurfaceObjectCommand ) )
    {
    }

    protected abstract bool CanExecuteOn( ISurfaceObject obj );

    protected abstract ISurfaceAction ExecuteOn( ISurfaceObject obj );

    /// <summary>
    /// The parameter the command was run with, while it runs (e.g. the colour chosen).
    /// </summary>
    protected object CommandParameter { get; private set; }

    public virtual void AddToContextMenu( ContextMenuBuilder builder )
    {
      builder.AddCommand( this );
    }

    public bool CanExecuteOnAny( IEnumerable<ISurfaceObject> objects )
    {
      return objects.Any( CanExecuteOn );
    }

    /// <summary>
    /// Runs the command on each object it applies to and returns the actions that resulted.
    /// </summary>
    public IList<ISurfaceAction> ExecuteOnAll( IEnumerable<ISurfaceObject> objects, object parameter )
    {
      var actions = new List<ISurfaceAction>();
      CommandParameter = parameter;
      try
      {
        foreach( var obj in objects.Where( CanExecuteOn ).ToList() )
        {
          var action = ExecuteOn( obj );
          if( null != action ) actions.Add( action );
        }
      }
      finally
      {
        CommandParameter = null;
      }
      return actions;
    }

    /// <summary>
    /// The binding a view adds to its command bindings, acting on the objects the function returns.
    /// </summary>
    public CommandBinding CreateBinding( Func<IEnumerable<ISurfaceObject>> targets )
    {
      return new CommandBinding( this,
                                 ( s, e ) =>
                                   {
                                     ExecuteOnAll( targets(), e.Parameter );
                                     e.Handled = true;
                                   },
                                 ( s, e ) =>
                                   {
                                     e.CanExecute = CanExecuteOnAny( targets() );
                                     e.Handled = true;
                                   } );
    }
  }

  /// <summary>
  /// A command that sets one property of the objects to the value it is run with.
  /// </summary>
  public class SurfaceObjectPropertyEditCommand<TValue> : SurfaceObjectCommand
  {
    protected SurfaceObjectPropertyEditCommand( string name, Func<ISurfaceObject, TValue> getter, Action<ISurfaceObject, TValue> setter )
      : base( name )
    {
      Getter = getter;
      Setter = setter;
    }

    protected Func<ISurfaceObject, TValue> Getter { get; private set; }

    protected Action<ISurfaceObject, TValue> Setter { get; private set; }

    /// <summary>
    /// The command applies to the objects whose property can be read.
    /// </summary>
    protected override bool CanExecuteOn( ISurfaceObject obj )
    {
      try
      {
        Getter( obj );
        return true;
      }
      catch( InvalidCastException )
      {
        return false;
      }
      catch( NullReferenceException )
      {
        return false;
      }
    }

    protected override ISurfaceAction ExecuteOn( ISurfaceObject obj )
    {
      if( CommandParameter is TValue )
      {
        Setter( obj, (TValue) CommandParameter );
      }
      return null;
    }
  }
}
