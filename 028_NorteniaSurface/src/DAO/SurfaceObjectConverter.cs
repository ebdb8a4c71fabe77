/*
 * Keeps a lock-guarded map from surface object type id to converter. Each live object is routed by
 * its TypeId, and each stored record by a type id built from its data, to the converter registered
 * for that type.
 */
using System;
using System.Collections.Generic;
using Nortenia.CyvoBex.Data.Surface.V1;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.Surface.DAO
{
  /// <summary>
  /// Converts surface objects to and from SurfaceObjectData through the converter registered for
  /// each object type (by the module that brings the type, at initialization).
  /// </summary>
  public static class SurfaceObjectConverter
  {
    private static readonly Dictionary<SurfaceObjectTypeId, AbstractSurfaceObjectConverter> s_converters =
      new Dictionary<SurfaceObjectTypeId, AbstractSurfaceObjectConverter>();

    public static void RegisterCustomConverter( SurfaceObjectTypeId typeId, AbstractSurfaceObjectConverter converter )
    {
      lock( s_converters )
      {
        // Registering a type again replaces its earlier converter.
        s_converters[typeId] = converter;
      }
    }

    public static SurfaceObjectData ToData( ISurfaceObject obj )
    {
      return GetConverter( obj.TypeId ).ToData( obj );
    }

    public static ISurfaceObject FromData( SurfaceObjectData data )
    {
      return GetConverter( new SurfaceObjectTypeId( data.TypeId ) ).FromData( data );
    }

    private static AbstractSurfaceObjectConverter GetConverter( SurfaceObjectTypeId typeId )
    {
      lock( s_converters )
      {
        AbstractSurfaceObjectConverter converter;
        if( !s_converters.TryGetValue( typeId, out converter ) )
        {
          // A lookup for a type that has no registered converter throws, naming that type id, so
          // the object is never silently dropped.
          throw new InvalidOperationException( string.Format( "No converter is registered for surface objects of type '{0}'.", typeId ) );
        }
        return converter;
      }
    }
  }
}
