using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Nortenia.Commons.UI;
using Nortenia.Commons.XML;
using Nortenia.CyvoBex.Data.Surface.V1;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.Surface.Model
{
  /// <summary>
  /// One zone of the fog of war: a rectangle or a polygon that either reveals what lies under it
  /// or keeps it hidden.
  /// </summary>
  public class FogZone
  {
    public const string RectangleShape = "Rectangle";
    public const string PolygonShape = "Polygon";

    private RectangleF m_bounds;
    private bool m_isRevealed;

    /// <summary>
    /// Raised when the zone is revealed or concealed, or given new bounds (moved or reshaped).
    /// </summary>
    public event EventHandler Changed;

    public FogZone( string id, string shape, RectangleF bounds, PointF[] points, bool isRevealed )
    {
      Id = id;
      Shape = shape;
      m_bounds = bounds;
      Points = points ?? new PointF[0];
      m_isRevealed = isRevealed;
    }

    public string Id { get; private set; }
    public string Shape { get; private set; }

    /// <summary>
    /// A polygon's corners are set before its bounds, so the change reported with the bounds
    /// holds both.
    /// </summary>
    public RectangleF Bounds
    {
      get { return m_bounds; }
      set
      {
        m_bounds = value;
        FireChanged();
      }
    }

    /// <summary>
    /// The corners of a polygon zone, in surface coordinates; empty for a rectangle.
    /// </summary>
    public PointF[] Points { get; set; }

    public bool IsRevealed
    {
      get { return m_isRevealed; }
      set
      {
        if( m_isRevealed == value ) return;
        m_isRevealed = value;
        FireChanged();
      }
    }

    private void FireChanged()
    {
      var handler = Changed;
      if( null != handler ) handler( this, EventArgs.Empty );
    }

    public bool IsPolygon
    {
      get { return PolygonShape == Shape; }
    }

    public FogZone Copy()
    {
      return new FogZone( Id, Shape, Bounds, (PointF[]) Points.Clone(), IsRevealed );
    }
  }

  /// <summary>
  /// The fog-of-war layer of a surface: whether the fog is on, how zone borders look, and the
  /// zones. It is stored as the FogOfWarData XML in the surface's layer list.
  /// </summary>
  public class FogOfWarLayer : ISurfaceLayer
  {
    private static readonly XmlSerializationUtility s_xml =
      new XmlSerializationUtility( "http://xml.tabletop.example/Surface/v1", XmlStyle.HumanReadableDocument );

    private readonly List<FogZone> m_zones = new List<FogZone>();
    private ISurface m_surface;
    private string m_gameMasterFogColor;
    private string m_playerFogColor;

    public event EventHandler Invalidated;

    /// <summary>
    /// Raised when a zone is added, removed, revealed or concealed, or moved; not when the layer
    /// takes the whole state of another (UpdateFrom).
    /// </summary>
    public event EventHandler ZonesChanged;

    public FogOfWarLayer()
      : this( new FogOfWarData() )
    {
    }

    private FogOfWarLayer( FogOfWarData data )
    {
      IsFogEnabled = data.ShowFog;
      ShowZoneBorders = data.ShowShadeBorders;
      ZoneBorderColor = ColorUtility.ParseColor( data.ShadeBorderColor );
      ZoneBorderThickness = data.ShadeBorderThickness;
      m_gameMasterFogColor = data.FogGMColor;
      m_playerFogColor = data.FogPlayerColor;
      foreach( ShadeData shade in data.Shades )
      {
        m_zones.Add( Watch( FromData( shade ) ) );
      }
    }

    public string Name
    {
      get { return SurfaceLayers.Fog; }
    }

    public ISurface Surface
    {
      get { return m_surface; }
    }

    public void AttachTo( ISurface surface )
    {
      m_surface = surface;
    }

    public bool IsFogEnabled { get; set; }
    public bool ShowZoneBorders { get; set; }
    public Color ZoneBorderColor { get; set; }
    public int ZoneBorderThickness { get; set; }

    public IEnumerable<FogZone> Zones
    {
      get
      {
        lock( m_zones ) return m_zones.ToArray();
      }
    }

    public void AddZone( FogZone zone )
    {
      lock( m_zones ) m_zones.Add( Watch( zone ) );
      FireZonesChanged();
    }

    public void RemoveZone( string zoneId )
    {
      lock( m_zones ) m_zones.RemoveAll( z => z.Id == zoneId );
      FireZonesChanged();
    }

    private FogZone Watch( FogZone zone )
    {
      zone.Changed += OnZoneChanged;
      return zone;
    }

    /// <summary>
    /// Zones that have left the layer are no longer reported.
    /// </summary>
    private void OnZoneChanged( object sender, EventArgs e )
    {
      lock( m_zones )
      {
        if( !m_zones.Contains( (FogZone) sender ) ) return;
      }
      FireZonesChanged();
    }

    private void FireZonesChanged()
    {
      var handler = ZonesChanged;
      if( null != handler ) handler( this, EventArgs.Empty );
    }

    /// <summary>
    /// Takes the whole state of another fog layer and tells listeners to redraw.
    /// </summary>
    public void UpdateFrom( ISurfaceLayer other )
    {
      var fog = (FogOfWarLayer) other;
      IsFogEnabled = fog.IsFogEnabled;
      ShowZoneBorders = fog.ShowZoneBorders;
      ZoneBorderColor = fog.ZoneBorderColor;
      ZoneBorderThickness = fog.ZoneBorderThickness;
      m_gameMasterFogColor = fog.m_gameMasterFogColor;
      m_playerFogColor = fog.m_playerFogColor;
      lock( m_zones )
      {
        m_zones.Clear();
        m_zones.AddRange( fog.Zones.Select( z => Watch( z.Copy() ) ) );
      }
      var handler = Invalidated;
      if( null != handler ) handler( this, EventArgs.Empty );
    }

    public string Serialize()
    {
      var data = new FogOfWarData
                   {
                     ShowFog = IsFogEnabled,
                     ShowShadeBorders = ShowZoneBorders,
                     ShadeBorderColor = ColorUtility.ToString( ZoneBorderColor ),
                     ShadeBorderThickness = ZoneBorderThickness,
                     FogGMColor = m_gameMasterFogColor,
                     FogPlayerColor = m_playerFogColor
                   };
      foreach( var zone in Zones )
      {
        data.Shades.Add( ToData( zone ) );
      }
      return s_xml.SerializeToString( data );
    }

    public static FogOfWarLayer Deserialize( string serialized )
    {
      return new FogOfWarLayer( s_xml.DeserializeFromString<FogOfWarData>( serialized ) );
    }

    #region Zone data

    /// <summary>
    /// ShadeData has room for the bounds only, so a polygon's corners follow its shape name:
    /// "Polygon x1,y1 x2,y2 ...".
    /// </summary>
    private static ShadeData ToData( FogZone zone )
    {
      string shape = zone.Shape;
      if( zone.IsPolygon )
      {
        shape += " " + string.Join( " ", zone.Points.Select( p => string.Format( CultureInfo.InvariantCulture, "{0},{1}", p.X, p.Y ) ) );
      }
      return new ShadeData
               {
                 Id = zone.Id,
                 Shape = shape,
                 X = (decimal) zone.Bounds.X,
                 Y = (decimal) zone.Bounds.Y,
                 Width = (decimal) zone.Bounds.Width,
                 Height = (decimal) zone.Bounds.Height,
                 IsReveal = zone.IsRevealed
               };
    }

    private static FogZone FromData( ShadeData data )
    {
      var parts = ( data.Shape ?? FogZone.RectangleShape ).Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
      var points = parts.Skip( 1 ).Select( p => p.Split( ',' ) )
                        .Select( xy => new PointF( float.Parse( xy[0], CultureInfo.InvariantCulture ), float.Parse( xy[1], CultureInfo.InvariantCulture ) ) )
                        .ToArray();
      var bounds = new RectangleF( (float) data.X, (float) data.Y, (float) data.Width, (float) data.Height );
      return new FogZone( data.Id, parts.Length > 0 ? parts[0] : FogZone.RectangleShape, bounds, points, data.IsReveal );
    }

    #endregion
  }
}
