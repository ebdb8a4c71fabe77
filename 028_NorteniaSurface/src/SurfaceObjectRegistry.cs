using System;
using System.Collections.Generic;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.Surface
{
  /// <summary>
  /// Process-wide table of surface object types: for each type id, the factory that builds an
  /// object from a model object, a copy or drag data (returning null when it does not apply), and
  /// the type's context menu items. Types register themselves from their static constructors.
  /// </summary>
  public static class SurfaceObjectRegistry
  {
    private static readonly object s_lock = new object();
    private static readonly Dictionary<SurfaceObjectTypeId, Func<object, ISurfaceObject>> s_factories =
      new Dictionary<SurfaceObjectTypeId, Func<object, ISurfaceObject>>();
    private static readonly Dictionary<SurfaceObjectTypeId, ContextMenuItemSpec[]> s_menuItems =
      new Dictionary<SurfaceObjectTypeId, ContextMenuItemSpec[]>();

    public static void RegisterSurfaceObjectType( SurfaceObjectTypeId typeId, Func<object, ISurfaceObject> factory, ContextMenuItemSpec[] contextMenuItems )
    {
      lock( s_lock )
      {
        s_factories[typeId] = factory;
        s_menuItems[typeId] = contextMenuItems ?? new ContextMenuItemSpec[0];
      }
    }

    public static IEnumerable<ContextMenuItemSpec> GetContextMenuItems( SurfaceObjectTypeId typeId )
    {
      lock( s_lock )
      {
        ContextMenuItemSpec[] items;
        return s_menuItems.TryGetValue( typeId, out items ) ? items : new ContextMenuItemSpec[0];
      }
    }

    /// <summary>
    /// Asks each registered factory in turn; the first object built wins, or null if none applies.
    /// </summary>
    public static ISurfaceObject CreateSurfaceObject( object arg )
    {
      List<Func<object, ISurfaceObject>> factories;
      lock( s_lock )
      {
        factories = new List<Func<object, ISurfaceObject>>( s_factories.Values );
      }
      foreach( var factory in factories )
      {
        var obj = factory( arg );
        if( null != obj ) return obj;
      }
      return null;
    }
  }
}
