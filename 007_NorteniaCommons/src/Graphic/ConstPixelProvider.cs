/*
 * Pixel source of a fixed size whose Get returns the constructor's colour for any coordinate, even
 * one outside the bounds.
 */
using System.Drawing;

namespace Nortenia.Commons.Graphic
{
/// <summary>
/// Provides the same color for every pixel.
/// </summary>
public class ConstPixelProvider : PixelProvider
{
    private int m_width;
    private int m_height;
    private Color m_color = Color.Black;

    public ConstPixelProvider(int width, int height, Color color)
    {
        m_width = width;
        m_height = height;
        m_color = color;
    }

    public Color Get(int x, int y)
    {
        return m_color;
    }

    public int Width
    {
        get { return m_width; }
    }

    public int Height
    {
        get { return m_height; }
    }

    public bool IsPixelWithinImage(int x, int y)
    {
        // Valid coordinates run from 0 to width minus 1 and from 0 to height minus 1, so a 3x2
        // provider accepts (2,1) but not (3,0).
        return x > -1 && y > -1 && x < m_width && y < m_height;
    }
}
}
