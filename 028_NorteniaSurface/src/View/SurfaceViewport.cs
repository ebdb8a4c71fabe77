/*
 * Keeps a view's zoom and scroll position and converts points, sizes and rectangles between client
 * pixels and surface coordinates. Both sizes come from delegates, so Bounds, Top, Width and the
 * other bound properties are worked out again from the current client size on each read. The zoom
 * and location setters clamp their values and raise Changed only when the stored value actually
 * changes. A drag scroll calls ScrollBegin, then ScrollContinue with the pointer's offset since
 * the start, then ScrollEnd.
 */
using System;
using System.Drawing;
using Nortenia.CommonInterfaces.Graphic;

namespace Nortenia.Surface.View
{
  /// <summary>
  /// The part of a surface a view shows: the zoom (percent) and the scroll position (client
  /// pixels of the zoomed surface). Normalizing turns client coordinates into surface
  /// coordinates; the apparent values go the other way.
  /// </summary>
  public class SurfaceViewport : IViewport
  {
    /// <summary>
    /// Zoom is kept as a whole percent in this range, and CurrentZoom clamps every change, so
    /// ZoomIn(500) from 100 gives 400.
    /// </summary>
    private const int MinZoom = 10;
    private const int MaxZoom = 400;

    private readonly Func<Size> m_clientSize;
    private readonly Func<Size> m_surfaceSize;
    private int m_zoom = 100;
    private Point m_location;
    private Point m_scrollStart;
    private Point m_scrollStartLocation;

    public event EventHandler Changed;

    /// <summary>
    /// The delegates are read on each use, so a resized window or surface is picked up without any
    /// call to the viewport.
    /// </summary>
    public SurfaceViewport( Func<Size> clientSize, Func<Size> surfaceSize )
    {
      m_clientSize = clientSize;
      m_surfaceSize = surfaceSize;
      ZoomIncrement = 10;
      ScrollSmallIncrement = 10;
      ScrollLargeIncrement = 100;
    }

    private void FireChanged()
    {
      var handler = Changed;
      if( null != handler ) handler( this, EventArgs.Empty );
    }

    #region Zoom

    public bool IsEmpty
    {
      get { return m_surfaceSize().IsEmpty; }
    }

    public bool AtMaxZoom()
    {
      return m_zoom >= MaxZoom;
    }

    public int CurrentZoom
    {
      get { return m_zoom; }
      set
      {
        // Clamping happens before the comparison, so a zoom already at a limit raises no Changed,
        // as with ZoomOut at 10.
        var zoom = Math.Max( MinZoom, Math.Min( MaxZoom, value ) );
        if( zoom == m_zoom ) return;
        m_zoom = zoom;
        FireChanged();
      }
    }

    public int ZoomIncrement { get; set; }

    public void ZoomIn()
    {
      ZoomIn( ZoomIncrement );
    }

    public void ZoomIn( int pct )
    {
      CurrentZoom = m_zoom + pct;
    }

    public void ZoomOut()
    {
      ZoomOut( ZoomIncrement );
    }

    public void ZoomOut( int pct )
    {
      CurrentZoom = m_zoom - pct;
    }

    public double ScalingFactor
    {
      get { return m_zoom / 100d; }
      // The factor is rounded to a whole percent, so 1.234 becomes 123 and reading it back gives
      // 1.23.
      set { CurrentZoom = (int) Math.Round( value * 100 ); }
    }

    #endregion

    #region Coordinates

    public Point NormalizePoint( Point pt )
    {
      // Adds the scroll offset, then divides by the scale: at zoom 200 with location (100, 0),
      // client point (50, 20) becomes surface point (75, 10), and CalcApparentPoint maps it back.
      return new Point( (int) Math.Round( ( pt.X + m_location.X ) / ScalingFactor ), (int) Math.Round( ( pt.Y + m_location.Y ) / ScalingFactor ) );
    }

    public Size NormalizeSize( Size size )
    {
      return new Size( (int) Math.Round( size.Width / ScalingFactor ), (int) Math.Round( size.Height / ScalingFactor ) );
    }

    public Rectangle NormalizeRectangle( Rectangle rect )
    {
      return new Rectangle( NormalizePoint( rect.Location ), NormalizeSize( rect.Size ) );
    }

    public Size CalcApparentSize( Size size )
    {
      return new Size( (int) Math.Round( size.Width * ScalingFactor ), (int) Math.Round( size.Height * ScalingFactor ) );
    }

    public Point CalcApparentPoint( Point pt )
    {
      return new Point( (int) Math.Round( pt.X * ScalingFactor ) - m_location.X, (int) Math.Round( pt.Y * ScalingFactor ) - m_location.Y );
    }

    /// <summary>
    /// The visible part of the surface, in surface coordinates.
    /// </summary>
    public Rectangle Bounds
    {
      get { return NormalizeRectangle( new Rectangle( Point.Empty, m_clientSize() ) ); }
    }

    public int Top { get { return Bounds.Top; } }
    public int Bottom { get { return Bounds.Bottom; } }
    public int Left { get { return Bounds.Left; } }
    public int Right { get { return Bounds.Right; } }
    public int Width { get { return Bounds.Width; } }
    public int Height { get { return Bounds.Height; } }

    public Size Size
    {
      get { return Bounds.Size; }
    }

    public Size SurfaceSize
    {
      get { return m_surfaceSize(); }
    }

    /// <summary>
    /// The scroll position: the client pixel of the zoomed surface shown at the top-left corner.
    /// </summary>
    public Point Location
    {
      get { return m_location; }
      set
      {
        // Negative coordinates become 0, so the view cannot scroll before the surface's top-left
        // corner.
        var location = new Point( Math.Max( 0, value.X ), Math.Max( 0, value.Y ) );
        if( location == m_location ) return;
        m_location = location;
        FireChanged();
      }
    }

    /// <summary>
    /// The surface point at the middle of the view; setting it scrolls there.
    /// </summary>
    public Point Center
    {
      get
      {
        var bounds = Bounds;
        return new Point( bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2 );
      }
      set
      {
        var client = m_clientSize();
        // Scales the surface point and subtracts half the client size: at zoom 100 with an 800x600
        // client, centre (1000, 500) gives location (600, 200). Near the origin, the clamp in
        // Location can leave the point off-centre.
        Location = new Point( (int) Math.Round( value.X * ScalingFactor ) - client.Width / 2, (int) Math.Round( value.Y * ScalingFactor ) - client.Height / 2 );
      }
    }

    #endregion

    #region Scrolling

    public void ScrollBegin()
    {
      IsScrolling = true;
      m_scrollStartLocation = m_location;
      // The start point is zero, so the arguments to ScrollContinue are offsets from this moment.
      m_scrollStart = Point.Empty;
    }

    /// <summary>
    /// Scrolls by how far the pointer has moved since ScrollBegin (x, y are that distance).
    /// </summary>
    public void ScrollContinue( int x, int y )
    {
      if( !IsScrolling ) return;
      // Moving the pointer right by 30 lowers the location by 30, so the surface follows the
      // pointer. Calls made outside a scroll are ignored.
      Location = new Point( m_scrollStartLocation.X - ( x - m_scrollStart.X ), m_scrollStartLocation.Y - ( y - m_scrollStart.Y ) );
    }

    public void ScrollEnd()
    {
      IsScrolling = false;
    }

    public bool IsScrolling { get; private set; }

    public int ScrollSmallIncrement { get; set; }

    public int ScrollLargeIncrement { get; set; }

    #endregion
  }
}
