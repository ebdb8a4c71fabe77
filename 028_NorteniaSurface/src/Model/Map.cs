using System;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.Surface.Model
{
  /// <summary>
  /// A surface with a background image loaded into it, stored and shared as a Map domain object.
  /// </summary>
  public class Map : SurfaceModel
  {
    /// <summary>
    /// A map known so far only by its reference (id, name, owner).
    /// </summary>
    public Map( string id, string name, string owner )
      : this( id, name, new Identity<string>( owner, string.Empty ) )
    {
    }

    /// <summary>
    /// An empty map with the given surface id, to be filled in from stored data.
    /// </summary>
    public Map( string surfaceId )
      : this( surfaceId, null, (Identity<string>) null )
    {
    }

    private Map( string id, string name, Identity<string> owner )
      : base( id, name, CyvoBexObjectTypeEnum.Map, SurfaceTypeEnum.Map, owner )
    {
    }

    /// <summary>
    /// A new unnamed map owned by the local participant, with the default grid.
    /// </summary>
    public static Map New()
    {
      return new Map( Guid.NewGuid().ToString(), string.Empty, (Identity<string>) null );
    }
  }
}
