/*
 * Builds a GDI+ Region shaped as an ellipse from integer coordinates and a radius, either through
 * an instance that keeps them or through static shortcuts that construct one and call GetRegion.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Nortenia.Commons.Geometry
{
/// <summary>
/// Returns a circular region given an origin.
/// </summary>
public class CircularRegion
{
    private readonly int m_originX;
    private readonly int m_originY;
    private readonly int m_radius;

    public CircularRegion(Point origin, int radius)
        : this(origin.X, origin.Y, radius)
    {
    }

    public CircularRegion(int originX, int originY, int radius)
    {
        m_originX = originX;
        m_originY = originY;
        m_radius = radius;
    }

    public Region GetRegion()
    {
        var path = new GraphicsPath();
        // The origin is the top-left of the bounding square, not the centre: origin (10,10) with
        // radius 5 gives the square (10,10,10,10), centred at (15,15).
        path.AddEllipse(m_originX, m_originY, m_radius*2, m_radius*2);
        return new Region(path);
    }

    public static Region GetRegion(Point origin, int radius)
    {
        return GetRegion(origin.X, origin.Y, radius);
    }

    public static Region GetRegion(int originX, int originY, int radius)
    {
        return new CircularRegion(originX, originY, radius).GetRegion();
    }
}
}
