/*
 * Named delegates that pick a point on a RectangleF: its corners, top and bottom midpoints, and
 * center, with the upper edge at Y and the lower edge at Bottom.
 */
using System;
using System.Drawing;

namespace Nortenia.Commons.Geometry
{
  public static class ShapePoints
  {
    public static Func<RectangleF, PointF> UpperLeft =
      r =>
      r.Location;

    public static Func<RectangleF, PointF> UpperCenter =
      r => new PointF(
        r.X + ( r.Width / 2.0f ),
        r.Y );

    public static Func<RectangleF, PointF> UpperRight =
      r => new PointF(
        r.Right,
        r.Y );

    public static Func<RectangleF, PointF> LowerRight =
      r => new PointF(
        r.Right,
        r.Bottom );

    /// <summary>
    /// Width / 2 divides a float by an int, so it is floating-point division, the same as the 2.0f
    /// used elsewhere.
    /// </summary>
    public static Func<RectangleF, PointF> LowerCenter =
      r => new PointF(
        r.X + ( r.Width / 2 ),
        r.Bottom );

    public static Func<RectangleF, PointF> LowerLeft =
      r => new PointF(
        r.Left,
        r.Bottom );


    public static Func<RectangleF, PointF> Center =
      r => new PointF(
        r.X + ( r.Width / 2.0f ),
        r.Top + ( r.Height / 2.0f ) );
  }
}
