/*
 * A serializable segment between two integer points that serves as a LineLike for the intersection
 * code, compares equal by its endpoints in order, and caches its enclosing rectangle. Setting
 * Start or End takes the lock, replaces the point and clears the cache, so the next
 * EnclosingRectangle read recomputes it. The lock and cache are not serialized, so OnDeserialized
 * recreates the lock and the rectangle is rebuilt on first use.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Nortenia.Commons.Geometry
{
  /// <summary>
  /// A segment of a line.
  /// </summary>
  [ Serializable ]
  public class LineSegment : LineLike, Shape
  {
    private Point p0;
    private Point p1;

    [ NonSerialized ]
    private Rectangle m_enclosingRectangle = Rectangle.Empty;

    [ NonSerialized ]
    private object m_calcRectangleLock = new object();

    public LineSegment() {}

    public LineSegment( Point p0, Point p1 )
    {
      this.p0 = p0;
      this.p1 = p1;
    }

    public LineSegment( int x0, int y0, int x1, int y1 )
      : this( new Point( x0, y0 ), new Point( x1, y1 ) ) {}

    [ OnDeserialized ]
    private void OnDeserialized( StreamingContext context )
    {
      // Deserialization does not run field initializers, so without this the lock field would be
      // null and the setters and EnclosingRectangle would throw.
      m_calcRectangleLock = new object();
    }

    public override bool Equals( object obj )
    {
      if( obj == null || GetType() != obj.GetType() )
        return false;

      LineSegment other = (LineSegment)obj;
      // Endpoint order matters: (A, B) and (B, A) are unequal segments, though their hash codes,
      // being a sum, match.
      return p0.Equals( other.p0 ) && p1.Equals( other.p1 );
    }

    public override int GetHashCode()
    {
      return p0.GetHashCode() + p1.GetHashCode();
    }

    public Point Start
    {
      get
      {
        return p0;
      }

      set
      {
        lock( m_calcRectangleLock )
        {
          this.p0 = value;
          m_enclosingRectangle = Rectangle.Empty;
        }
      }
    }

    public Point End
    {
      get
      {
        return p1;
      }

      set
      {
        lock( m_calcRectangleLock )
        {
          this.p1 = value;
          m_enclosingRectangle = Rectangle.Empty;
        }
      }
    }

    public bool IsEmpty
    {
      get
      {
        return p0.IsEmpty && p1.IsEmpty;
      }
    }

    public static LineSegment Empty
    {
      get { return new LineSegment( Point.Empty, Point.Empty ); }
    }

    public Rectangle EnclosingRectangle
    {
      get
      {
        // Double-checked locking performance guidelines indicate that this
        // should be fine.
        if( m_enclosingRectangle == Rectangle.Empty )
        {
          lock( m_calcRectangleLock )
          {
            if( m_enclosingRectangle == Rectangle.Empty )
            {
              m_enclosingRectangle = calcEnclosingRectangle();
            }
          }
        }

        return m_enclosingRectangle;
      }
    }

    private Rectangle calcEnclosingRectangle()
    {
      int x0 = Math.Min( p0.X, p1.X );
      int y0 = Math.Min( p0.Y, p1.Y );
      // Adding 1 puts both endpoint pixels inside: (2,5)-(6,3) gives x 2, y 3, width 5, height 3.
      int x1 = Math.Abs( p0.X - p1.X ) + 1;
      int y1 = Math.Abs( p0.Y - p1.Y ) + 1;
      return new Rectangle( x0, y0, x1, y1 );
    }

    public Point P0
    {
      get
      {
        return this.Start;
      }
    }

    public Point P1
    {
      get
      {
        return this.End;
      }
    }

    public bool CrossesX( int x )
    {
      int smallerX;
      int largerX;

      if( this.Start.X < this.End.X )
      {
        smallerX = this.Start.X;
        largerX = this.End.X;
      }
      else
      {
        smallerX = this.End.X;
        largerX = this.Start.X;
      }

      // The test is inclusive and ignores endpoint order: for (6,0)-(2,0), CrossesX is true for 2
      // through 6.
      return x >= smallerX && x <= largerX;
    }

    public bool CrossesY( int y )
    {
      int smallerY;
      int largerY;

      if( this.Start.Y < this.End.Y )
      {
        smallerY = this.Start.Y;
        largerY = this.End.Y;
      }
      else
      {
        smallerY = this.End.Y;
        largerY = this.Start.Y;
      }

      return y >= smallerY && y <= largerY;
    }
  }
}
