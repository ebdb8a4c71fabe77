using System.Drawing;

namespace Nortenia.Commons.Geometry
{
  /// <summary>
  /// A mathematical vector -- i.e. a starting point and a direction
  /// </summary>
  public class Vector : LineLike, Shape
  {
    private readonly Point m_origin;
    private readonly Direction m_direction;

    public Vector( Point origin, Direction direction )
    {
      m_origin = origin;
      m_direction = direction;
    }

    /// <summary>
    /// The direction is the offset from origin to pointOnVector, so P1 gives back that point.
    /// </summary>
    public Vector( Point origin, Point pointOnVector )
      : this(
        origin,
        new Direction(
          pointOnVector.X - origin.X,
          pointOnVector.Y - origin.Y ) ) { }

    public Vector( int x0, int y0, int x1, int y1 )
      : this( new Point( x0, y0 ), new Point( x1, y1 ) ) { }

    public Point Origin
    {
      get
      {
        return m_origin;
      }
    }

    public Direction Direction
    {
      get
      {
        return m_direction;
      }
    }

    /// <summary>
    /// Gets the intersection point of this vector and the given line segment,
    /// or PointF.Empty if the two do not intersect.
    /// </summary>
    public PointF FindIntersection( LineSegment segment )
    {
      // The vector's line is built from its direction, matching the two-point form used for the
      // segment line.
      int a1 = m_direction.Y;
      int b1 = -m_direction.X;
      int c1 = ( a1 * m_origin.X ) + ( b1 * m_origin.Y );
      int a2 = segment.End.Y - segment.Start.Y;
      int b2 = segment.Start.X - segment.End.X;
      int c2 = ( a2 * segment.Start.X ) + ( b2 * segment.Start.Y );
      double det = a1 * b2 - a2 * b1;

      // Exact zero test; unlike GeometricOperations, nearly parallel lines are not treated as
      // parallel.
      if( det == 0 )
        return PointF.Empty;

      double x = ( b2 * c1 - b1 * c2 ) / det;
      double y = ( a1 * c2 - a2 * c1 ) / det;

      return new PointF( (float)x, (float)y );
    }

    public Point P0
    {
      get
      {
        return Origin;
      }
    }

    public Point P1
    {
      get
      {
        return new Point(
          m_origin.X + m_direction.X,
          m_origin.Y + m_direction.Y );
      }
    }

    /// <summary>
    /// A vector runs in one direction only, so X is crossed only when its offset from the origin
    /// is zero or has the direction's sign.
    /// </summary>
    public bool CrossesX( int x )
    {
      int deltaX = x - m_origin.X;
      return deltaX == 0 || SameSign( deltaX, m_direction.X );
    }

    public bool CrossesY( int y )
    {
      int deltaY = y - m_origin.Y;

      return deltaY == 0 || SameSign( deltaY, m_direction.Y );
    }

    private static bool SameSign( int n1, int n2 )
    {
      // Zero matches only zero, so a vertical vector crosses only its own X.
      if( n1 == 0 )
      {
        return n2 == 0;
      }
      else if( n1 > 0 )
      {
        return n2 > 0;
      }
      else
      {
        return n2 < 0;
      }
    }
  }
}
