using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Nortenia.Commons.Graphic
{

/// <summary>
/// Some utility functions relating to pixel manipulation.
/// </summary>

public static class PixelUtility
{

    public static Color GetPixel(Point pos, BitmapData bmd)
    {
        return GetPixel(pos.X, pos.Y, bmd);
    }

    /// <summary>
    /// Retrieves the color of a pixel given a stream and position.
    /// </summary>
    /// <param name="x">The horizontal position of the pixel.</param>
    /// <param name="y">The vertical position of the pixel.</param>
    /// <param name="bmd">Where to load the pixel from.</param>
    public static Color GetPixel(int x, int y, BitmapData bmd)
    {
        // Out-of-range reads give fully transparent black instead of throwing.
        if (IsPixelWithinImage(x, y, bmd))
        {
            // Assumes 4 bytes per pixel in B, G, R, A order. For example x=2, y=1 with stride 40
            // is byte 48, so R is at byte 50.
            var pos = (int) y*bmd.Stride + 4*x;

            // Red, Green, Blue
            return Color.FromArgb(Marshal.ReadByte(bmd.Scan0, pos + 2), Marshal.ReadByte(bmd.Scan0, pos + 1), Marshal.ReadByte(bmd.Scan0, pos));
        }
        else
        {
            return Color.FromArgb(0, 0, 0, 0);
        }
    }

    public static bool IsPixelWithinImage(Point pos, BitmapData bmd)
    {
        return IsPixelWithinImage(pos.X, pos.Y, bmd);
    }

    public static bool IsPixelWithinImage(int x, int y, BitmapData bmd)
    {
        return x > -1 && y > -1 && x < bmd.Width && y < bmd.Height;
    }

    public static void SetPixel(Point pos, BitmapData bmd, Color c)
    {
        SetPixel(pos.X, pos.Y, bmd, c);
    }

    public static void SetPixel(int x, int y, BitmapData bmd, Color c)
    {

        // Writes outside the bitmap are silently ignored.
        if (IsPixelWithinImage(x, y, bmd))
        {

            // Uses the same 32bpp layout as GetPixel. This write also stores alpha, unlike the
            // read.
            var pos = (int) y*bmd.Stride + 4*x;

            Marshal.WriteByte(bmd.Scan0, pos + 2, c.R);
            Marshal.WriteByte(bmd.Scan0, pos + 1, c.G);
            Marshal.WriteByte(bmd.Scan0, pos + 0, c.B);
            Marshal.WriteByte(bmd.Scan0, pos + 3, c.A);

        }

    }

}

}
