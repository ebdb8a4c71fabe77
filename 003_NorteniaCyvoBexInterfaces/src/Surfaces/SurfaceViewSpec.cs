/*
 * Serializable settings for one view of a surface: fixed view and surface ids, plus a name, a GM
 * flag, a UI location, a zoom, a focal point and a player-only flag that can all change. Only
 * members marked JsonProperty are serialized. UpdateFrom copies the changeable settings from
 * another spec with the same ids. Equality compares every field, while the hash uses only the ids.
 */
using Newtonsoft.Json;
using Nortenia.Commons.Lang;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  /// <summary>
  /// Master data spec for a SurfaceView.
  /// </summary>
  [JsonObject( MemberSerialization.OptIn )]
  public class SurfaceViewSpec
  {
    private readonly string m_viewId;
    private readonly string m_surfaceId;

    /// <summary>
    /// The class has no parameterless constructor, so Json.NET deserializes through this one and
    /// matches viewId and surfaceId to the JSON properties by name.
    /// </summary>
    public SurfaceViewSpec( string viewId, string surfaceId )
    {
      m_viewId = viewId;
      m_surfaceId = surfaceId;
    }

    [JsonProperty] public string ViewId { get { return m_viewId; } }

    [JsonProperty] public string SurfaceId { get { return m_surfaceId; } }

    private string m_viewName;
    [JsonProperty]
    public string ViewName
    {
      get { return m_viewName; }
      set
      {
        m_viewName = value;
      }
    }

    private bool m_isGMView;
    [JsonProperty]
    public bool IsGMView
    {
      get { return m_isGMView; }
      set
      {
        m_isGMView = value;
      }
    }

    private string m_locationInUI;
    [JsonProperty]
    public string LocationInUI
    {
      get { return m_locationInUI; }
      set
      {
        m_locationInUI = value;
      }
    }

    private int m_zoomPercent;
    [JsonProperty]
    public int ZoomPercent
    {
      get { return m_zoomPercent; }
      set
      {
        m_zoomPercent = value;
      }
    }

    private string m_focalPoint;
    [JsonProperty]
    public string FocalPoint
    {
      get { return m_focalPoint; }
      set
      {
        m_focalPoint = value;
      }
    }

    [JsonProperty]
    public bool IsPlayerOnly { get; set; }

    public void UpdateFrom( SurfaceViewSpec other )
    {
      // Refuses to merge a spec for another view or surface, since the readonly ids are never
      // copied; a null argument throws NullReferenceException here.
      if( m_surfaceId != other.m_surfaceId || m_viewId != other.m_viewId )
      {
        throw new InvalidStateException( "Attempt to update a SurfaceViewSpec with a different viewId or surfaceId." );
      }

      m_focalPoint = other.m_focalPoint;
      m_isGMView = other.m_isGMView;
      m_locationInUI = other.m_locationInUI;
      m_viewName = other.m_viewName;
      m_zoomPercent = other.m_zoomPercent;
      IsPlayerOnly = other.IsPlayerOnly;
    }

    #region Equality

    protected bool Equals( SurfaceViewSpec other )
    {
      return string.Equals( m_viewId, other.m_viewId ) && string.Equals( m_surfaceId, other.m_surfaceId ) &&
             string.Equals( m_viewName, other.m_viewName ) && m_isGMView.Equals( other.m_isGMView ) &&
             string.Equals( m_locationInUI, other.m_locationInUI ) && m_zoomPercent == other.m_zoomPercent &&
             string.Equals( m_focalPoint, other.m_focalPoint ) && IsPlayerOnly == other.IsPlayerOnly;
    }

    public override bool Equals( object obj )
    {
      if( ReferenceEquals( null, obj ) ) return false;
      if( ReferenceEquals( this, obj ) ) return true;
      if( obj.GetType() != GetType() ) return false;
      return Equals( ( SurfaceViewSpec ) obj );
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // The hash mixes only the readonly ids, so it stays the same while view settings change,
        // and equal specs still share a hash. Example: with id hashes 5 and 7, (5 * 397) ^ 7 =
        // 1985 ^ 7 = 1990; unchecked lets large products wrap around.
        int hashCode = ( m_viewId != null ? m_viewId.GetHashCode() : 0 );
        hashCode = ( hashCode * 397 ) ^ ( m_surfaceId != null ? m_surfaceId.GetHashCode() : 0 );
        return hashCode;
      }
    }

    #endregion

  }
}
