/*
 * Wraps one FogZone for the fog canvas. The constructor builds an editable shape and a matching
 * WPF geometry once: from the zone's points when it is a polygon, from its bounds otherwise.
 * Moving or resizing the shape writes back to the zone through StoreBounds, while IsRevealed reads
 * and writes the zone directly. Border property names raised by the parent FogOfWarViewModel are
 * renamed to this model's own names, so each zone's border bindings update.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Nortenia.Commons.Wpf.Shapes;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.Surface.Model;

namespace Nortenia.Surface.View
{
  /// <summary>
  /// One fog zone as the fog canvas layer sees it: a movable shape, the geometry cut out of the
  /// fog while the zone is revealed, and the border settings of the whole layer (re-raised as
  /// ShowBorder, BorderThickness and BorderColor).
  /// </summary>
  public class ZoneViewModel : IZoneViewModel
  {
    private readonly FogZone m_zone;
    private readonly IMoveableShape m_shape;
    private readonly Geometry m_geometry;

    public event PropertyChangedEventHandler PropertyChanged;

    public ZoneViewModel( FogZone zone, FogOfWarViewModel parent )
    {
      m_zone = zone;
      // Converts the stored bounds to a WPF Rect; only the rectangle branch uses it.
      var bounds = new Rect( zone.Bounds.X, zone.Bounds.Y, zone.Bounds.Width, zone.Bounds.Height );
      if( zone.IsPolygon )
      {
        var polygon = new EditablePolygon( zone.Points.Select( p => new Point( p.X, p.Y ) ) );
        var points = polygon.DefiningPoints;
        // An empty point list starts the figure at (0,0) with no segments. IsClosed joins the last
        // corner back to the first, so three points make a triangle from two line segments.
        var figure = new PathFigure { StartPoint = points.Length > 0 ? points[0] : new Point(), IsClosed = true };
        foreach( var point in points.Skip( 1 ) ) figure.Segments.Add( new LineSegment( point, true ) );
        m_geometry = new PathGeometry( new[] { figure } );
        m_shape = polygon;
      }
      else
      {
        m_shape = new EditableRectangle( bounds );
        m_geometry = new RectangleGeometry( bounds );
      }
      // Every bounds change of the shape is written back to the stored zone at once.
      m_shape.BoundsChanged += ( s, e ) => StoreBounds();
      parent.PropertyChanged += OnParentPropertyChanged;
    }

    private void OnParentPropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      // Only the three border settings are forwarded; other parent properties are ignored.
      switch( e.PropertyName )
      {
        case "ShowZoneBorders":
          FirePropertyChanged( "ShowBorder" );
          break;
        case "ZoneBorderThickness":
          FirePropertyChanged( "BorderThickness" );
          break;
        case "ZoneBorderColor":
          FirePropertyChanged( "BorderColor" );
          break;
      }
    }

    private void FirePropertyChanged( string name )
    {
      var handler = PropertyChanged;
      if( null != handler ) handler( this, new PropertyChangedEventArgs( name ) );
    }

    /// <summary>
    /// Writes a polygon's corners, then the shape's current place, to the stored zone.
    /// </summary>
    internal void StoreBounds()
    {
      var polygon = m_shape as EditablePolygon;
      if( null != polygon )
      {
        // Polygon corners are taken from TransformPoints and narrowed to float for the stored
        // PointF array.
        m_zone.Points = polygon.TransformPoints().Select( p => new System.Drawing.PointF( (float) p.X, (float) p.Y ) ).ToArray();
      }
      // Bounds are written for both kinds of shape, after the points, through
      // FogOfWarViewModel.ToRectangleF.
      m_zone.Bounds = FogOfWarViewModel.ToRectangleF( m_shape.Bounds );
    }

    public bool IsRevealed
    {
      get { return m_zone.IsRevealed; }
      set
      {
        // Setting the current value does nothing and raises no event; Position and Bounds below
        // behave the same way.
        if( m_zone.IsRevealed == value ) return;
        m_zone.IsRevealed = value;
        FirePropertyChanged( "IsRevealed" );
      }
    }

    public string ZoneId
    {
      get { return m_zone.Id; }
    }

    public Point Position
    {
      get { return m_shape.Position; }
      set
      {
        if( m_shape.Position == value ) return;
        m_shape.Position = value;
        FirePropertyChanged( "Position" );
      }
    }

    public Rect Bounds
    {
      get { return m_shape.Bounds; }
      set
      {
        if( m_shape.Bounds == value ) return;
        m_shape.Bounds = value;
        FirePropertyChanged( "Bounds" );
      }
    }

    public double X
    {
      get { return Bounds.X; }
    }

    public double Y
    {
      get { return Bounds.Y; }
    }

    public double Width
    {
      get { return Bounds.Width; }
    }

    public double Height
    {
      get { return Bounds.Height; }
    }

    /// <summary>
    /// The same instance every time: the canvas layer finds the fog hole by reference.
    /// </summary>
    public Geometry Geometry
    {
      get { return m_geometry; }
    }

    public IMoveableShape Shape
    {
      get { return m_shape; }
    }

    public ShapeEnum ShapeDescriptor
    {
      get { return m_shape.ShapeDescriptor; }
    }

    public void ToggleState()
    {
      // Goes through IsRevealed, so the zone is updated and the change notification raised.
      IsRevealed = !IsRevealed;
    }

    public IMoveableShape CloneShape()
    {
      // The cast requires Clone to return an IMoveableShape.
      return (IMoveableShape) m_shape.Clone();
    }
  }
}
