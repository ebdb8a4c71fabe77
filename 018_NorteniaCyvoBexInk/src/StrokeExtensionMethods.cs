using System;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Ink;
using Nortenia.Commons.Lang;

namespace Nortenia.CyvoBex.Ink
{
  public static class StrokeExtensionMethods
  {
    /// <summary>
    /// Ids are tied to object identity, so two equal-looking strokes get different ids. The
    /// generator holds strong references, so strokes given ids are never released.
    /// </summary>
    private static readonly ObjectIDGenerator s_strokeIdGenerator = new ObjectIDGenerator();
    /// <summary>
    /// Maps a stroke's local id to its guid for the life of the process; entries are never removed.
    /// </summary>
    private static readonly StringDictionary s_localIdToGuid = new StringDictionary();

    /// <summary>
    /// Retrieve the local id for this stroke instance.
    /// </summary>
    /// <param name="stroke">Stroke to retrieve id for.</param>
    /// <returns>An id for the stroke.</returns>
    public static string GetLocalId( this Stroke stroke )
    {
      // ObjectIDGenerator is not thread-safe, hence the lock.
      lock ( s_strokeIdGenerator )
      {
        bool firstTime;
        var id = s_strokeIdGenerator.GetId( stroke, out firstTime );
        return id.ToString();
      }
    }
    
    /// <summary>
    /// Retrieve guid for this stroke instance.
    /// </summary>
    /// <param name="stroke">Stroke to retrieve id for.</param>
    /// <returns>The guid for specified stroke.</returns>
    public static string GetGuid( this Stroke stroke )
    {
      var localId = GetLocalId( stroke );
      lock ( s_localIdToGuid )
      {
        // The first request makes and stores a new guid; later requests for the same stroke return
        // that one.
        if ( !s_localIdToGuid.ContainsKey( localId ) )
        {
          s_localIdToGuid[ localId ] = Guid.NewGuid().ToString();
        }
        return s_localIdToGuid[ localId ];
      }
    }
    
    /// <summary>
    /// Determine if the specified stroke has an assigned guid.
    /// </summary>
    /// <param name="stroke">The stroke to check.</param>
    /// <returns>True if stroke has guid, false otherwise.</returns>
    public static bool HasGuid( this Stroke stroke )
    {
      var localId = GetLocalId( stroke );
      lock ( s_localIdToGuid )
      {
        return s_localIdToGuid.ContainsKey( localId );
      }
    }
    
    /// <summary>
    /// Set the guid for the stroke.
    /// </summary>
    /// <param name="stroke">The stroke to assign the guid to.</param>
    /// <param name="guid">The guid to assign.</param>
    public static void SetGuid( this Stroke stroke, string guid )
    {
      var localId = GetLocalId( stroke );
      lock ( s_localIdToGuid )
      {
        // Setting the same guid again does nothing; setting a different one throws, so a guid must
        // be set before anything calls GetGuid on that stroke.
        if ( s_localIdToGuid.ContainsKey( localId ) )
        {
          if ( s_localIdToGuid[ localId ] != guid )
          {
            throw new InvalidStateException( string.Format( "Attempt to set stroke guid to {0}.  Already set to {1}.", guid, s_localIdToGuid[ localId ] ) );
          }
        }
        else
        {
          s_localIdToGuid[ localId ] = guid;
        }
      }
    }

    public static Stroke FindStrokeByGuid( this StrokeCollection sc, string guid )
    {
      int count = sc.Count;
      for ( int i = 0; i < count; i++ )
      {
        // Calling GetGuid here gives a guid to every stroke checked that had none.
        if ( Equals( sc[i].GetGuid(), guid ) )
        {
          return sc[i];
        }
      }
      return null;
    }

    public static bool ContainsStrokeWithGuid( this StrokeCollection sc, string guid )
    {
      return null != sc.FindStrokeByGuid( guid );
    }
  }
}
