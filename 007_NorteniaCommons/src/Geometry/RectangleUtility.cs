using System;
using System.Drawing;
using Rect = System.Windows.Rect;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Geometry
{
  /// <summary>
  /// Helpers for System.Drawing and WPF rectangles.
  /// </summary>
  public static class RectangleUtility
  {
    /// <summary>
    /// Returns Rectangle.Empty when the corners share an X or a Y, so zero-area rectangles are
    /// never built.
    /// </summary>
    public static Rectangle RectangleFromCorners( Point p1, Point p2 )
    {
      int x = Math.Min( p1.X, p2.X );
      int y = Math.Min( p1.Y, p2.Y );
      // "width" and "height" first hold the larger corner coordinates; the true size is found by
      // subtraction below.
      int width = Math.Max( p1.X, p2.X );
      int height = Math.Max( p1.Y, p2.Y );

      Rectangle r;
      if( x == width || y == height )
      {
        r = Rectangle.Empty;
      }
      else
      {
        r = new Rectangle( x, y, width - x, height - y );
      }

      return r;
    }

    /// <summary>
    /// Same as the integer overload, except that coordinates equal to three decimals count as a
    /// zero-size rectangle.
    /// </summary>
    public static Rect RectangleFromCorners( System.Windows.Point p1, System.Windows.Point p2 )
    {
      double x = Math.Min( p1.X, p2.X );
      double y = Math.Min( p1.Y, p2.Y );
      double width = Math.Max( p1.X, p2.X );
      double height = Math.Max( p1.Y, p2.Y );

      Rect r;
      if( DoubleExtensions.EqualsWithPrecision( x, width, 3 ) || DoubleExtensions.EqualsWithPrecision( y, height, 3 ) )
      {
        r = Rect.Empty;
      }
      else
      {
        r = new Rect( x, y, width - x, height - y );
      }

      return r;
    }

    /// <summary>
    /// Returns the edge or corner within tolerance of the point, or null; corners take priority
    /// over edges.
    /// </summary>
    public static CardinalDirection OnEdgeOrVertex(
      Rectangle rectangle, Point pt, int tolerance )
    {
      // Top and left move outward by the tolerance, while bottom and right move out in the other
      // direction.
      int top = rectangle.Top - tolerance;
      int bottom = rectangle.Bottom + tolerance;
      int right = rectangle.Right + tolerance;
      int left = rectangle.Left - tolerance;

      // Left-edge test: X lies between the edge and the edge minus the tolerance, and Y lies
      // anywhere along the widened side.
      bool onLeft =
        NumericUtility.IsBetweenInclusive( pt.X,
                          rectangle.Left, left )
        &&
        NumericUtility.IsBetweenInclusive( pt.Y, top, bottom );
      bool onRight =
        NumericUtility.IsBetweenInclusive( pt.X,
                          rectangle.Right, rectangle.Right + tolerance )
        &&
        NumericUtility.IsBetweenInclusive( pt.Y, top, bottom );
      bool onTop =
        NumericUtility.IsBetweenInclusive( pt.Y,
                          rectangle.Top, rectangle.Top - tolerance )
        &&
        NumericUtility.IsBetweenInclusive( pt.X, right, left );
      bool onBottom =
        NumericUtility.IsBetweenInclusive( pt.Y,
                          rectangle.Bottom, rectangle.Bottom + tolerance )
        &&
        NumericUtility.IsBetweenInclusive( pt.X, right, left );

      if( onLeft )
      {
        if( onTop )
          return CardinalDirection.NORTHWEST;
        else if( onBottom )
          return CardinalDirection.SOUTHWEST;
        else
          return CardinalDirection.WEST;
      }
      else if( onRight )
      {
        if( onTop )
          return CardinalDirection.NORTHEAST;
        else if( onBottom )
          return CardinalDirection.SOUTHEAST;
        else
          return CardinalDirection.EAST;
      }
      else if( onTop )
        return CardinalDirection.NORTH;
      else if( onBottom )
        return CardinalDirection.SOUTH;
      else
        return null;
    }

    public static bool AreEqual( Rectangle r1, Rectangle r2 )
    {
      return r1.X == r2.X &&
              r1.Y == r2.Y &&
              r1.Width == r2.Width &&
              r1.Height == r2.Height;
    }

    /// <summary>
    /// Gets the Rectangle which is the square with top-left corner (x0, y0)
    /// and bottom-right corner (x1, y1). This is done by <i>first</i>
    /// converting the coordinates to be with respect to the top-left of the
    /// square, then taking the larger of the x and y coordinates to be the
    /// width and height, and then converting the bounding-rectangle back to
    /// the original reference frame.
    /// </summary>
    public static Rectangle GetSquare( Point p0, int x1, int y1 )
    {
      int x1Delta = x1 - p0.X;
      int y1Delta = y1 - p0.Y;
      int max = Math.Max( x1Delta, y1Delta );

      return GetRectangle( p0.X, p0.Y, p0.X + max, p0.Y + max );
    }

    /// <summary>
    /// Gets the Rectangle which is the square with top-left corner (x0, y0)
    /// and bottom-right corner (x1, y1). This is done by <i>first</i>
    /// converting the coordinates to be with respect to the top-left of the
    /// square, then taking the larger of the x and y coordinates to be the
    /// width and height, and then converting the bounding-rectangle back to
    /// the original reference frame.
    /// </summary>
    public static Rectangle GetSquare( Point p0, Point p1 )
    {
      return GetSquare( p0, p1.X, p1.Y );
    }

    /// <summary>
    /// Returns a rectangle which has both distances in it -- i.e. a negative
    /// distance will result in a negative width.
    /// </summary>
    public static Rectangle GetRectangle( int x0, int y0, int x1, int y1 )
    {
      // The size is the absolute offset, so the rectangle always has non-negative width and
      // height.
      Point topLeft = new Point( Math.Min( x0, x1 ), Math.Min( y0, y1 ) );

      return new Rectangle( topLeft, AbsDistance( x0, y0, x1, y1 ) );
    }

    /// <summary>
    /// Returns a rectangle which is <code>pixels</code> pixels smaller than
    /// <code>r</code>.
    /// </summary>
    /// <param name="pixels">the amount to shrink <i>r</i> in each
    /// direction.</param>
    public static Rectangle ShrinkSquare( Rectangle r, int pixels )
    {
      // Negative pixels reach ExpandSquare; shrinking a 10 by 10 rectangle by 2 gives 6 by 6,
      // starting 2 further in.
      return ExpandSquare( r, -1 * pixels );
    }

    /// <summary>
    /// Returns a rectangle which is <code>pixels</code> pixels larger than
    /// <code>r</code>.
    /// </summary>
    /// <param name="pixels">the amount to expand <i>r</i> in each
    /// direction.</param>
    public static Rectangle ExpandSquare( Rectangle r, int pixels )
    {
      return new Rectangle(
        r.X - pixels, r.Y - pixels, r.Width + ( pixels * 2 ),
        r.Height + ( pixels * 2 ) );
    }

    /// <summary>
    /// Returns a point in the center of the supplied rectangle.
    /// </summary>
    public static PointF GetCenterPoint( Rectangle r )
    {
      // Float division keeps half-pixel centres; a width of 5 places the centre 2.5 from X.
      return new PointF( r.X + ( r.Width / 2.0f ), r.Y + ( r.Height / 2.0f ) );
    }

    /// <summary>
    /// The width and height are the absolute components of the direction from the first point to
    /// the second.
    /// </summary>
    private static Size AbsDistance( int x0, int y0, int x1, int y1 )
    {
      Vector vector = new Vector( x0, y0, x1, y1 );

      Direction absoluteDirection = Direction.Abs( vector.Direction );

      return new Size( absoluteDirection.X, absoluteDirection.Y );
    }

    public static Rectangle GetRectangle( RectangleF bounds )
    {
      // Casts truncate toward zero, so 1.9 becomes 1 and -1.9 becomes -1.
      return new Rectangle( (int)bounds.X, (int)bounds.Y, (int)bounds.Width,
                 (int)bounds.Height );
    }

    /// <summary>
    /// Returns supplied initialSize if fits in maxSize is else scales
    /// both the width and height to fit within maintaining aspect ratio.
    /// </summary>
    /// <param name="initialSize">the initial size.</param>
    /// <param name="maxSize">the max size.</param>
    /// <returns>the scaled size.</returns>
    public static Size BoundSize( Size initialSize, Size maxSize )
    {
      //don't resize if already fits
      if( initialSize.Width <= maxSize.Width &&
                initialSize.Height <= maxSize.Height )
      {
        return initialSize;
      }

      // The dimension that overshoots by the larger ratio sets the scale; 400x100 fitted into
      // 200x200 scales by 0.5, giving 200x50.
      float scaleFactor = CalcScaleFactorToFitSize( initialSize, maxSize );

      //don't resize if already fits, but within limits of floating point
      //precision
      if( scaleFactor.EqualsWithPrecision( 1f, 3 ) )
        return initialSize;

      return new Size(
        (int)Math.Round( initialSize.Width * scaleFactor ),
        (int)Math.Round( initialSize.Height * scaleFactor ) );
    }

    /// <summary>
    /// Returns the scale factor needed to make the supplied initialSize fit
    /// within maxSize -- maintaining aspect ratio.
    /// </summary>
    /// <param name="initialSize">the initial size.</param>
    /// <param name="maxSize">the max size.</param>
    /// <returns>the scale factor needed.</returns>
    public static float CalcScaleFactorToFitSize( Size initialSize, Size maxSize )
    {
      float scaleFactor;
      bool widthLarger = false;

      if( initialSize.Width > maxSize.Width &&
                initialSize.Height > maxSize.Height )
      {
        // The dimension that overshoots by the larger ratio sets the scale, so both then fit.
        if( initialSize.Width / ( maxSize.Width * 1.0f ) > initialSize.Height / ( maxSize.Height * 1.0f ) )
        {
          widthLarger = true;
        }
      }
      else if( initialSize.Width > maxSize.Width )
      {
        widthLarger = true;
      }
      else if( initialSize.Height > maxSize.Height )
      {
        widthLarger = false;
      }
      else
      {
        // Returns 1 when both dimensions already fit.
        return 1;
      }

      if( widthLarger )
      {
        scaleFactor = maxSize.Width / ( initialSize.Width * 1.0f );
      }
      else
      {
        scaleFactor = maxSize.Height / ( initialSize.Height * 1.0f );
      }

      return scaleFactor;
    }
  }
}
