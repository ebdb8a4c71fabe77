/*
 * Static helpers for integer-point geometry: distance, line intersection, reflection into a
 * quadrant, slope, compass bearing and rotation. Intersect solves the two infinite lines through
 * FindIntersection, rounds the result up to integers, and keeps it only if both inputs report it
 * within their X and Y ranges through CrossesX and CrossesY.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Nortenia.Commons.Geometry
{
  public class GeometricOperations
  {
    public static double Distance( Point pt0, Point pt1 )
    {
      return Distance( pt0.X, pt0.Y, pt1.X, pt1.Y );
    }

    public static double Distance( int x0, int y0, int x1, int y1 )
    {
      return Math.Sqrt( Math.Pow( (double)( x1 - x0 ), 2 ) +
                     Math.Pow( (double)( y1 - y0 ), 2 ) );
    }

    public static double Distance( double x0, double y0, double x1, double y1 )
    {
      return Math.Sqrt( Math.Pow( (x1 - x0), 2 ) +
                     Math.Pow( (y1 - y0), 2 ) );
    }

    public static Point Intersect( LineLike line1, LineLike line2 )
    {
      PointF result = FindIntersection( line1, line2 );

      if( result.IsEmpty )
      {
        return Point.Empty;
      }

      // Ceiling rounds toward positive infinity, so 2.3 becomes 3 and -2.3 becomes -2 before the
      // range checks.
      int x = (int)Math.Ceiling( result.X );
      int y = (int)Math.Ceiling( result.Y );

      if( line1.CrossesX( x ) &&
          line1.CrossesY( y ) &&
          line2.CrossesX( x ) &&
          line2.CrossesY( y ) )
      {
        return new Point( x, y );
      }

      return Point.Empty;
    }

    public static PointF FindIntersection( LineLike line1, LineLike line2 )
    {
      // Each line is written as a*x + b*y = c; for (0,0)-(4,2) that gives a1 = 2, b1 = -4, c1 = 0.
      int a1 = line1.P1.Y - line1.P0.Y;
      int b1 = line1.P0.X - line1.P1.X;
      int c1 = ( a1 * line1.P0.X ) + ( b1 * line1.P0.Y );

      int a2 = line2.P1.Y - line2.P0.Y;
      int b2 = line2.P0.X - line2.P1.X;
      int c2 = ( a2 * line2.P0.X ) + ( b2 * line2.P0.Y );

      double det = a1 * b2 - a2 * b1;
      if( Math.Abs( det ) < .001 )
      {
        //parallel lines

        return PointF.Empty;
      }

      // Cramer's rule: with the second line (0,2)-(4,0), a2 = -2, b2 = -4, c2 = -8 and det = -16,
      // giving x = 2 and y = 1.
      double x = ( b2 * c1 - b1 * c2 ) / det;
      double y = ( a1 * c2 - a2 * c1 ) / det;

      return new PointF( (float)x, (float)y );
    }

    public static Point Reflect( Point p, Quadrant quadrant )
    {
      // Takes absolute values, then applies the quadrant's signs, so (3, -5) reflected into UL
      // gives (-3, -5).
      Point pp = GeometricOperations.Normalize( p );
      return new Point( pp.X * quadrant.X, pp.Y * quadrant.Y );
    }

    public static Rectangle Reflect( Rectangle r, Quadrant quadrant )
    {
      Point p0 = r.Location;
      Point p1 = new Point( r.Location.X + r.Size.Width,
                  r.Location.Y + r.Size.Height );
      Point p0Xformed = Reflect( p0, quadrant );
      Point p1Xformed = Reflect( p1, quadrant );
      // Both corners are reflected and the smaller coordinates become the new location, keeping
      // the size: (1,2,3,4) into UL gives (-4,-6,3,4).
      int x = Math.Min( p0Xformed.X, p1Xformed.X );
      int y = Math.Min( p0Xformed.Y, p1Xformed.Y );
      return new Rectangle( x, y, r.Size.Width, r.Size.Height );
    }

    public static Point Normalize( Point p0 )
    {
      return new Point( Math.Abs( p0.X ), Math.Abs( p0.Y ) );
    }

    public static double Slope( Point origin, Point target )
    {
      return Slope( origin.X, origin.Y, target.X, target.Y );
    }

    public static double Slope( int originX, int originY, int targetX,
                int targetY )
    {
      // Multiplying by 1.0f forces floating-point division, so a vertical line yields an infinite
      // slope rather than an exception.
      return ( targetY - originY ) / ( ( targetX - originX ) * 1.0f );
    }

    public static int DegreesToTarget( Point start, Point end )
    {
      return DegreesToTarget( start.X, start.Y, end.X, end.Y );
    }

    public static int DegreesToTarget( int xpos1, int ypos1, int xpos2,
                      int ypos2 )
    {
      double a =
        Math.Atan2(
                  (double)( ypos2 - ypos1 ),
                  (double)( xpos2 - xpos1 ) );
      // Converts radians to degrees and adds 90, so straight up (negative Y) is 0, right is 90,
      // down is 180 and left is 270.
      int deg = (int)Math.Round( a * 57.2957763671875 + 90 );
      // Negative results, from targets up and to the left, wrap to 271 through 359: (-1,-1) gives
      // -45, which is returned as 315.
      return deg < 0 ? 360 + deg : deg;
    }

    public static Point[] RotatePoints( int degrees, PointF rotationPoint, params Point[] pts )
    {
      // Zero degrees returns the caller's own array; otherwise a copy is rotated in place by the
      // matrix, leaving the input untouched.
      if( 0 == degrees )
        return pts;

      Point[] oldPts = new Point[pts.Length];

      for( int i = 0 ; i < pts.Length ; i++ )
      {
        oldPts[i] = new Point( pts[i].X, pts[i].Y );
      }

      Matrix m = new Matrix();
      m.RotateAt( degrees, rotationPoint, MatrixOrder.Prepend );
      m.TransformPoints( oldPts );
      return oldPts;
    }

    public static Point RotatePoint( int degrees, PointF rotationPoint, Point pt )
    {
      Point[] points = RotatePoints( degrees, rotationPoint, pt );

      return points[0];
    }
  }
}
