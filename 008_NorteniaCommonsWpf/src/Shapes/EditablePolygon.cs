/*
 * A WPF Shape for a polygon built point by point that can later be moved and resized. Each point
 * goes into the drawn path figure and into m_points. Once the figure is positioned, the
 * untransformed points are snapshotted in m_initialPoints. Each later move sets a translation on
 * m_geometry and recomputes m_points from that snapshot. Position and Bounds are guarded against
 * reentry, and Bounds adds a scale relative to the size captured with the snapshot. When points
 * are added one at a time, CloseFigure repeats the first point and fixes the starting position.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Wpf.Shapes
{
  using Geometry = System.Windows.Media.Geometry;

  public class EditablePolygon : Shape, IMoveableShape
  {
    private readonly List<Point> m_points = new List<Point>();
    private readonly PathGeometry m_pathGeometry = new PathGeometry();
    private readonly PathFigure m_pathFigure = new PathFigure();
    /// <summary>
    /// Wraps m_pathGeometry so that translation and scale can be set on it. Bounds, X, Y and
    /// TransformPoints all read through this wrapper.
    /// </summary>
    private readonly CombinedGeometry m_geometry;

    /// <summary>
    /// Top-left of the geometry bounds when SetInitialPosition ran; Offset is measured from it.
    /// </summary>
    private Point m_initialPosition;
    private Point m_position;
    /// <summary>
    /// Bounds size captured together with the initial points; SetTransforms scales relative to it.
    /// </summary>
    private Size m_initialSize;

    //Have to keep track of position as an observer of this may set it, requiring the polygon
    //to move some distance from the original distance
    private readonly List<Point> m_initialPoints = new List<Point>();


    /// <summary>
    /// Reentry guards for the Bounds and Position setters; an assignment made while one is already
    /// in progress is ignored.
    /// </summary>
    private readonly Flag m_settingBounds = new Flag( false );
    private readonly Flag m_settingPosition = new Flag( false );

    public event EventHandler PositionChanged;
    public event EventHandler BoundsChanged;

    public EditablePolygon()
    {
      m_pathGeometry.Figures.Add( m_pathFigure );
      // A union with null keeps the path's own outline while giving a Geometry whose Transform can
      // change without touching m_pathGeometry.
      m_geometry = new CombinedGeometry( m_pathGeometry, null ) { GeometryCombineMode = GeometryCombineMode.Union };
      Fill = Brushes.Transparent;
      Stretch = Stretch.Fill;
    }

    /// <summary>
    /// Setup a new polygon with specifed points.
    /// </summary>
    public EditablePolygon( IEnumerable<Point> points ) :
      this()
    {
      // The first point with a NaN or infinite coordinate ends the input; it and every later point
      // are dropped.
      foreach( Point point in points )
      {
        //Using NaN or Infinity in a geometry messes with the labels
        if( double.IsInfinity( point.X ) || double.IsNaN( point.X ) || double.IsInfinity( point.Y ) ||
            double.IsNaN( point.Y ) )
          break;

        AddPoint( point );
      }

      //If more than two points are added we have a valid polygon by selecting all points, but only if it is valid to do so
      if( m_points.Count > 2 )
      {
        // With fewer than three points, the initial position and the point snapshot stay unset
        // until CloseFigure.
        SetInitialPosition();
      }
    }

    public bool IsValid
    {
      // Counts points as stored, so after CloseFigure the repeated first point is included: a
      // closed triangle has four.
      get { return m_points.Count > 2; }
    }

    private void SetInitialPosition()
    {
      // These bounds include any transform already set on m_geometry.
      m_initialPosition = new Point( m_geometry.Bounds.X, m_geometry.Bounds.Y );

      InternalSetPosition( m_initialPosition );
    }

    public ShapeEnum ShapeDescriptor
    {
      get { return ShapeEnum.Polygon; }
    }

    /// <summary>
    /// Rendering uses the raw path, not m_geometry. With Stretch.Fill the path is stretched to the
    /// element's Width and Height, while the translation and scale on m_geometry affect Bounds, X,
    /// Y and TransformPoints.
    /// </summary>
    protected override Geometry DefiningGeometry
    {
      get { return m_pathGeometry; }
    }

    public void AddPoint( Point point )
    {
      // This must run before m_points.Add, because AddPointToPath reads m_points.Count to tell the
      // first point, the figure's StartPoint, from later line segments.
      AddPointToPath( m_pathFigure, point );
      m_points.Add( point );
    }

    private void AddPointToPath( PathFigure path, Point point )
    {
      if( 0 == m_points.Count )
      {
        path.StartPoint = ( point );
      }
      else
      {
        path.Segments.Add( new LineSegment( point, true ) );
      }
    }

    public Point[] Points
    {
      // Returns a new array, so changing it does not move the polygon.
      get { return m_points.ToArray(); }
    }

    public Geometry Geometry
    {
      get { return m_geometry; }
    }

    public Point InitialPosition
    {
      get { return m_initialPosition; }
    }

    public Size InitialSize
    {
      get { return m_initialSize; }
    }

    /// <summary>
    /// Current position minus InitialPosition, recomputed by each accepted move.
    /// </summary>
    public Point Offset { get; private set; }

    public Point Position
    {
      get { return m_position; }
      set
      {
        if( m_position.Equals( value ) || double.IsNaN( value.X ) || double.IsInfinity( value.X ) ||
            double.IsNaN( value.Y ) || double.IsInfinity( value.Y ) )
          return;
        //Only set the position once to avoid a feedback loop
        if( m_settingPosition.IsTrue )
          return;

        using( AutoFlag.On( m_settingPosition ) )
        {
          InternalSetPosition( value );

          PositionChanged.FireEvent( this, EventArgs.Empty );
        }
      }
    }

    /// <summary>
    /// Moves the polygon to value by a translation from InitialPosition; identical, NaN or infinite
    /// values are ignored. The first accepted call snapshots the current points and bounds size as
    /// the initial state. Example: points (10,20), (50,20) and (30,60) give InitialPosition
    /// (10,20); moving to (15,25) then gives Offset (5,5) and m_points (15,25), (55,25) and
    /// (35,65).
    /// </summary>
    private void InternalSetPosition( Point value )
    {
      if( m_position.Equals( value ) || double.IsNaN( value.X ) || double.IsInfinity( value.X ) ||
          double.IsNaN( value.Y ) || double.IsInfinity( value.Y ) )
        return;
      m_position = value;

      Offset = new Point( m_position.X - m_initialPosition.X, m_position.Y - m_initialPosition.Y );

      if( 0 == m_initialPoints.Count )
      {
        foreach( Point point in m_points )
        {
          m_initialPoints.Add( point );
        }

        m_initialSize = m_geometry.Bounds.Size;
      }

      // Replaces whatever transform SetTransforms installed with a plain translation.
      m_geometry.Transform = new TranslateTransform { X = Offset.X, Y = Offset.Y };
      // Indexes m_initialPoints in step with m_points, so both lists must have the same count.
      for( int i = 0; i < m_points.Count; i++ )
      {
        m_points[ i ] = m_geometry.Transform.Transform( m_initialPoints[ i ] );
      }
    }

    /// <summary>
    /// Installs a translation by Offset on m_geometry, plus a scale from InitialSize to the
    /// element's Width and Height centred on the current position. The scale is added only when
    /// both Width and Height differ from the initial size. Example: initial size 40x40 at (10,20),
    /// Offset (5,5) and a new size of 80x20 give scales 2 and 0.5 about (15,25).
    /// </summary>
    private void SetTransforms()
    {
      TransformGroup group = new TransformGroup();
      if( Offset.X.IsValidNonZero() || Offset.Y.IsValidNonZero() )
      {
        group.Children.Add( new TranslateTransform( Offset.X, Offset.Y ) );
      }
      double relativeCenterX = m_initialPosition.X + Offset.X;
      double relativeCenterY = m_initialPosition.Y + Offset.Y;

      if( this.Width.IsValidNonZero() && this.Height.IsValidNonZero() &&
          m_initialSize.IsValidNonZero() && !m_initialSize.Width.Equals( this.Width ) &&
          !m_initialSize.Height.Equals( this.Height ) )
      {
        double ratioX = this.Width / m_initialSize.Width;
        double ratioY = this.Height / m_initialSize.Height;

        group.Children.Add( new ScaleTransform( ratioX, ratioY ) { CenterX = relativeCenterX, CenterY = relativeCenterY } );
      }

      m_geometry.Transform = group;
    }

    public Rect Bounds
    {
      get { return m_geometry.Bounds; }
      set
      {
        //Only set the bounds once to avoid a feedback loop
        if( m_settingBounds.IsTrue )
          return;

        using( AutoFlag.On( m_settingBounds ) )
        {
          // Goes through the Position setter, so PositionChanged fires when the top-left actually
          // moves.
          Position = value.TopLeft;

          Width = value.Width;
          Height = value.Height;

          // This must come after the Position assignment, which replaces m_geometry.Transform with
          // a plain translation.
          SetTransforms();
        }
      }
    }

    /// <summary>
    /// Throws if no point has been added, since it reads m_points[0]. It then recomputes
    /// InitialPosition from the current bounds.
    /// </summary>
    public void CloseFigure()
    {
      //Close path so it is drawn nicer
      AddPoint( m_points[ 0 ] );
      // Keeps m_initialPoints the same length as m_points, which InternalSetPosition indexes in
      // step.
      if( m_initialPoints.Count > 0 )
        m_initialPoints.Add( m_initialPoints[ 0 ] );

      SetInitialPosition();
    }

    public object Clone()
    {
      EditablePolygon result = new EditablePolygon
                                 {
                                   //The original position of polygon
                                   m_initialPosition = m_initialPosition,
                                   m_initialSize = m_initialSize,
                                   Stroke = Stroke,
                                   StrokeThickness = StrokeThickness,
                                   Fill = Fill,
                                   Stretch = Stretch,
                                   DataContext = DataContext
                                 };
      //Set it now so that the original shape isn't corrupted
      //for the clone points must be added in the order of drawing
      foreach( Point point in m_initialPoints )
      {
        result.m_initialPoints.Add( point );
      }
      foreach( Point point in m_points )
      {
        result.AddPoint( point );
      }
      // With the copied snapshot present, this assignment rebuilds the clone's m_points from it at
      // the same Offset. A Position equal to the clone's default (0,0) is ignored by the setter.
      result.Position = Position;
      return result;
    }

    public Point[] DefiningPoints
    {
      get
      {
        // The untransformed snapshot; it stays empty until the first accepted positioning.
        Point[] points = new Point[m_initialPoints.Count];
        m_initialPoints.CopyTo( points, 0 );
        return points;
      }
    }

    public double X
    {
      // Left edge of the transformed geometry bounds; Y below is the top edge.
      get { return m_geometry.Bounds.X; }
    }

    public double Y
    {
      get { return m_geometry.Bounds.Y; }
    }

    public void SyncGeometry( Geometry geo )
    {
      // Gives geo the transform currently on this polygon's geometry, so geo follows the same move
      // and scale.
      geo.Transform = Geometry.Transform;
    }

    /// <summary>
    /// Applies the current m_geometry transform, translation and any scale, to each initial point.
    /// With Offset (5,5) and no scale, (10,20) becomes (15,25).
    /// </summary>
    public Point[] TransformPoints()
    {
      Point[] transformedPoints = new Point[m_initialPoints.Count];
      int i = 0;
      foreach( Point point in m_initialPoints )
      {
        transformedPoints[ i++ ] = m_geometry.Transform.Transform( point );
      }
      return transformedPoints;
    }
  }
}
