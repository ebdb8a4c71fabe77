/*
 * Loads, resizes, compares, serializes and recolors System.Drawing bitmaps. Each OpenBitmapCopy
 * overload ends in the stream overload, which decodes the image, passes it through BoundSize,
 * Resize and Scale into a new bitmap, and sets that copy to 96 DPI. Comparison has two routes: the
 * plain AreEqual overloads compare locked pixel memory with memcmp, while the overload with an out
 * BitmapDifference compares SHA-256 hashes of the encoded images and, for small images, looks for
 * the first differing pixel. MakeTransparent, MakeGrayscale, ChangeColor and Scale return new
 * bitmaps; Fill paints the bitmap it is given.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Geometry;
using Nortenia.Commons.Lang;
using Nortenia.Commons.UI;
using System.Runtime.InteropServices;
using FileInfo=System.IO.FileInfo;

namespace Nortenia.Commons.Graphic
{
  public static class BitmapUtility
  {
    #region Nested type: BitmapDifference

    /// <summary>
    /// Describes why two bitmaps compared unequal. Instances come only from the four factory
    /// methods, each of which sets the type and only the fields that type uses; the other fields
    /// keep their defaults.
    /// </summary>
    public class BitmapDifference
    {
      #region DifferenceType enum

      public enum DifferenceType
      {
        OneIsNull,
        DifferentSizes,
        PixelDifference,
        HashDifference
      }

      #endregion

      private DifferenceType m_diffType;
      /// <summary>
      /// Set only by PixelDifference, together with the two colors.
      /// </summary>
      private Point m_firstDifferentPixel;
      private Color m_color1;
      private Color m_color2;
      /// <summary>
      /// Set only by DifferentSizes.
      /// </summary>
      private Size m_size1;
      private Size m_size2;

      public static BitmapDifference OneIsNull()
      {
        var result = new BitmapDifference();
        result.m_diffType = DifferenceType.OneIsNull;
        return result;
      }

      public static BitmapDifference DifferentSizes(Size sz1, Size sz2)
      {
        var result = new BitmapDifference();
        result.m_diffType = DifferenceType.DifferentSizes;
        result.m_size1 = sz1;
        result.m_size2 = sz2;
        return result;
      }

      public static BitmapDifference HashDifference()
      {
        var result = new BitmapDifference();
        result.m_diffType = DifferenceType.HashDifference;
        return result;
      }

      public static BitmapDifference PixelDifference(int x, int y, Color c1, Color c2)
      {
        var result = new BitmapDifference();
        result.m_diffType = DifferenceType.PixelDifference;
        result.m_firstDifferentPixel = new Point(x, y);
        result.m_color1 = c1;
        result.m_color2 = c2;
        return result;
      }

      /// <summary>
      /// Writes the type name, then the details for that type; OneIsNull adds nothing after ": ".
      /// </summary>
      public override string ToString()
      {
        var sb = new System.Text.StringBuilder();
        sb.Append(m_diffType).Append(": ");
        switch (m_diffType)
        {
          case DifferenceType.DifferentSizes:
            sb.Append(m_size1).Append(", ").Append(m_size2);
            break;
          case DifferenceType.OneIsNull:
            break;
          case DifferenceType.PixelDifference:
            sb.Append(
              "First diff at ").
              Append(m_firstDifferentPixel).
              Append(": ").
              Append(m_color1).
              Append(" vs. ").
              Append(m_color2);
            break;
          case DifferenceType.HashDifference:
            sb.Append("Hashes of content differed.  Compared by hash only due to size.");
            break;
          default:
            sb.Append("Unknown difference type.");
            break;
        }
        return sb.ToString();
      }
    }

    #endregion

    /// <summary>
    /// memcmp from the Windows C runtime returns zero when the first count bytes at both pointers
    /// match; FastCompare uses it on locked pixel buffers.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
    static extern int memcmp(IntPtr b1, IntPtr b2, long count);

    public static Bitmap OpenBitmapCopy(string filename)
    {
      return OpenBitmapCopy(filename, Size.Empty);
    }

    /// <summary>
    /// The file can be closed when this returns because the result is a new bitmap built by Scale,
    /// not the decoded one.
    /// </summary>
    public static Bitmap OpenBitmapCopy(string filename, Size size)
    {
      using (Stream stream = File.OpenRead(filename))
      {
        return OpenBitmapCopy(stream, size);
      }
    }

    public static Bitmap OpenBitmapCopy(this IFileInfo file)
    {
      return OpenBitmapCopy(file, Size.Empty);
    }

    public static Bitmap OpenBitmapCopy(IFileInfo file, Size size)
    {
      using (Stream fileStream = file.OpenRead())
      {
        using (var stream = new WrappingStream(fileStream))
        {
          return OpenBitmapCopy(stream, size);
        }
      }
    }

    public static Bitmap OpenBitmapCopy(Stream stream)
    {
      return OpenBitmapCopy(stream, Size.Empty);
    }

    /// <summary>
    /// Size.Empty means "no limit", so the image's own size becomes the bound. The decoded bitmap
    /// is disposed when the using block ends, which works only because Scale returns a new bitmap
    /// in both of its branches.
    /// </summary>
    static Bitmap OpenBitmapCopy(Stream stream, Size size)
    {
      Bitmap result;
      using (var bmp = new Bitmap(stream))
      {
        if (size.IsEmpty)
        {
          size = bmp.Size;
        }

        result = BoundSize(bmp, size);
      }

      // Sets the copy's resolution to 96 DPI on both axes, whatever the source file recorded.
      result.SetResolution(96, 96);

      return result;
    }

    public static byte[] ToByteArray(Bitmap image)
    {
      using (var stream = new MemoryStream())
      {
        image.Save(stream, ImageFormat.Png);
        return stream.ToArray();
      }
    }

    /// <summary>
    /// Inverse of ToByteArray.
    /// </summary>
    public static Bitmap FromByteArray(byte[] bytes)
    {
      // GDI+ may read the stream for the bitmap's whole lifetime, so it is left open; a
      // MemoryStream holds no handle.
      return (Bitmap) Image.FromStream(new MemoryStream(bytes));
    }

    /// <summary>
    /// The result is always a new bitmap, because Scale copies even when the size is unchanged.
    /// </summary>
    public static Bitmap BoundSize(Bitmap bmp, Size maxSize, bool alwaysCopy = true)
    {
      Size newSize = RectangleUtility.BoundSize(bmp.Size, maxSize);
      return Resize(bmp, newSize);
    }

    /// <summary>
    /// Scale down an image if it is too large along any axis.
    /// </summary>
    public static Image BoundSize(Image bmp, Size maxSize, bool alwaysCopy = true)
    {
      return BoundSize((Bitmap) bmp, maxSize, alwaysCopy);
    }

    public static Bitmap Resize(Bitmap bmp, Size newSize)
    {
      // The two axes are scaled independently, so the aspect ratio is kept only if newSize keeps
      // it. For example, 200x100 to 100x100 gives sx 0.5 and sy 1.0. The 1f factor forces float
      // division.
      float sx = newSize.Width/(bmp.Width*1f);
      float sy = newSize.Height/(bmp.Height*1f);

      return Scale(bmp, sx, sy);
    }

    public static Bitmap Scale(Bitmap bmp, float scaleFactorX, float scaleFactorY)
    {
      // At an exact unit scale, a plain copy is returned, so no pixels pass through the
      // interpolation filter.
      if (scaleFactorX == 1.0f && scaleFactorY == 1.0f)
      {
        return new Bitmap(bmp);
      }

      // The product is truncated, then raised to at least one pixel. Width 101 at 0.5 gives 50;
      // width 3 at 0.1 gives 0.3, which becomes 1.
      var newWidth = (int) Math.Max(bmp.Width*scaleFactorX, 1);
      var newHeight = (int) Math.Max(bmp.Height*scaleFactorY, 1);
      var result = new Bitmap(newWidth, newHeight);
      using (Graphics g = Graphics.FromImage(result))
      {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

        g.DrawImage(
          bmp,
          new Rectangle(0, 0, newWidth, newHeight),
          new Rectangle(0, 0, bmp.Width, bmp.Height),
          GraphicsUnit.Pixel);
      }

      // Copies the source's metadata property items onto the resampled result.
      foreach (PropertyItem prop in bmp.PropertyItems)
      {
        result.SetPropertyItem(prop);
      }

      return result;
    }

    /// <summary>
    /// Test is equivalent.
    /// </summary>
    public static bool AreEqual(Image bmp1, Image bmp2)
    {
      return FastCompare((Bitmap) bmp1, (Bitmap) bmp2);
    }

    /// <summary>
    /// Test is equivalent.
    /// </summary>
    public static bool AreEqual(Bitmap bmp1, Bitmap bmp2)
    {
      return FastCompare(bmp1, bmp2);
    }

    /// <summary>
    /// Two nulls or the same reference are equal; one null, or a different width, height or pixel
    /// format, is unequal. Only then are both bitmaps locked and their first Stride*Height bytes
    /// compared, with the byte count taken from the first bitmap.
    /// </summary>
    static bool FastCompare(Bitmap bmp1, Bitmap bmp2)
    {
      if (bmp1 == null && bmp2 == null) return true;
      if (ReferenceEquals(bmp1, bmp2)) return true;
      if (bmp1 == null || bmp2 == null) return false;
      if (bmp1.Width != bmp2.Width) return false;
      if (bmp1.Height != bmp2.Height) return false;
      if (bmp1.PixelFormat != bmp2.PixelFormat) return false;

      using (var source1 = new BitmapDataHolder(bmp1, ImageLockMode.ReadOnly))
      {
        using (var source2 = new BitmapDataHolder(bmp2, ImageLockMode.ReadOnly))
        {
          int byteCount = source1.Stride*source1.Height;
          return memcmp(source1.Scan0, source2.Scan0, byteCount) == 0;
        }
      }
    }

    /// <summary>
    /// Returns true with a null diff when both are null, both are the same object, or the encoded
    /// hashes match. Otherwise diff tells why they differ: one is null, the sizes differ, a pixel
    /// differs, or, for large images, only the hash differs.
    /// </summary>
    public static bool AreEqual(Bitmap bmp1, Bitmap bmp2, out BitmapDifference diff)
    {
      if (bmp1 == null && bmp2 == null)
      {
        diff = null;
        return true;
      }
      if (ReferenceEquals(bmp1, bmp2))
      {
        diff = null;
        return true;
      }
      if (bmp1 == null || bmp2 == null)
      {
        diff = BitmapDifference.OneIsNull();
        return false;
      }
      if (bmp1.Width != bmp2.Width || bmp1.Height != bmp2.Height)
      {
        diff = BitmapDifference.DifferentSizes(bmp1.Size, bmp2.Size);
        return false;
      }

      if (!DoImageHashesMatch(bmp1, bmp2))
      {
        // Only images under 65 pixels on both axes are scanned with GetPixel. A 64x64 image is
        // scanned; a 65x10 image reports HashDifference without a scan.
        if (bmp1.Width < 65 && bmp1.Height < 65)
        {
          diff = FindPixelDifference(bmp1, bmp2);
          // A null here means every pixel matched by ARGB even though the encoded bytes hashed
          // differently, so the bitmaps count as equal.
          if (diff == null)
          {
            return true;
          }
        }
        else
        {
          diff = BitmapDifference.HashDifference();
        }
        return false;
      }
      diff = null;
      return true;
    }

    /// <summary>
    /// Scans column by column, so the first difference reported is the lowest x, then the lowest y
    /// in that column. It reads bmp2 at every position of bmp1, so bmp2 must be at least as large.
    /// </summary>
    public static BitmapDifference FindPixelDifference(Bitmap bmp1, Bitmap bmp2)
    {
      for (int x = 0; x < bmp1.Width; x++)
      {
        for (int y = 0; y < bmp1.Height; y++)
        {
          Color c1 = bmp1.GetPixel(x, y);
          Color c2 = bmp2.GetPixel(x, y);
          if (!ColorUtility.AreEqualARGB(c1, c2))
          {
            return BitmapDifference.PixelDifference(x, y, c1, c2);
          }
        }
      }
      return null;
    }

    /// <summary>
    /// ImageConverter turns each image into a byte array of its encoded form, and SHA-256 hashes
    /// both arrays. The bitmaps match here when those hashes agree byte for byte.
    /// </summary>
    static bool DoImageHashesMatch(Bitmap bmp1, Bitmap bmp2)
    {
      var converter = new ImageConverter();
      var array = new byte[1];
      array = (byte[]) converter.ConvertTo(bmp1, array.GetType());
      var array2 = new byte[1];
      array2 = (byte[]) converter.ConvertTo(bmp2, array2.GetType());

      var cmp = new SHA256Managed();
      byte[] hash = cmp.ComputeHash(array);
      byte[] hash2 = cmp.ComputeHash(array2);

      for (int i = 0; i < hash.Length && i < hash2.Length; i++)
      {
        if (hash[i] != hash2[i])
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// A null bitmap gives null. Otherwise the bitmap is encoded as PNG and that PNG is
    /// Base64-encoded.
    /// </summary>
    public static string ToBase64(Bitmap bmp)
    {
      if (bmp == null) return null;
      byte[] array = ToByteArray(bmp);
      return Convert.ToBase64String(array);
    }

    public static Bitmap FromBase64(string base64String)
    {
      byte[] array = Convert.FromBase64String(base64String);
      // The stream is left open for the bitmap's lifetime, as in FromByteArray.
      return (Bitmap) Image.FromStream(new MemoryStream(array));
    }

    public static Bitmap OpenBitmapCopy(FileInfo file)
    {
      return OpenBitmapCopy(file.FullName);
    }

    public static Bitmap MakeTransparent(Image original, float alphaValue)
    {
      // The color matrix multiplies only the alpha channel by alphaValue. At 0.5, an opaque pixel
      // with alpha 255 becomes about 128, and red, green and blue stay unchanged.
      var atts = new float[][]
      {
        new float[] {1, 0, 0, 0, 0},
        new float[] {0, 1, 0, 0, 0},
        new float[] {0, 0, 1, 0, 0},
        new float[] {0, 0, 0, alphaValue, 0},
        new float[] {0, 0, 0, 0, 1}
      };

      var cm = new ImageAttributes();
      cm.SetColorMatrix(new ColorMatrix(atts), ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

      var newBitmap = new Bitmap(original.Width, original.Height);

      Rectangle newImageBounds = new Rectangle(0, 0, newBitmap.Width, newBitmap.Height);

      using (System.Drawing.Graphics imageGraphics = System.Drawing.Graphics.FromImage(newBitmap))
      {
        imageGraphics.DrawImage(
          original,
          newImageBounds,
          0,
          0,
          original.Width,
          original.Height,
          GraphicsUnit.Pixel,
          cm);
      }

      return newBitmap;
    }

    public static Color GetAverageColor(Bitmap bmp)
    {
      return GetAverageColor(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
    }

    /// <summary>
    /// Sums each channel over the bounds, with Left and Top inclusive and Right and Bottom
    /// exclusive, then divides by the pixel count and rounds. Long sums keep large areas from
    /// overflowing. Two pixels with red 10 and 21 average 15.5, which Math.Round takes to the even
    /// value 16.
    /// </summary>
    public static Color GetAverageColor(Bitmap bmp, Rectangle bounds)
    {
      using (var data = new BitmapDataHolder(bmp))
      {
        var source = new BitmapDataPixelProvider(data.Data);

        long rt = 0;
        long gt = 0;
        long bt = 0;
        long at = 0;
        long total = bounds.Width*bounds.Height;
        for (int i = bounds.Left; i < bounds.Right; i++)
        {
          for (int j = bounds.Top; j < bounds.Bottom; j++)
          {
            Color c = source.Get(i, j);
            rt += c.R;
            gt += c.G;
            bt += c.B;
            at += c.A;
          }
        }

        var rc = (int) Math.Round(rt/(total*1.0f));
        var gc = (int) Math.Round(gt/(total*1.0f));
        var bc = (int) Math.Round(bt/(total*1.0f));
        var ac = (int) Math.Round(at/(total*1.0f));
        return Color.FromArgb(ac, rc, gc, bc);
      }
    }

    public static Bitmap MakeGrayscale(Bitmap original)
    {
      var newBitmap = new Bitmap(original.Width, original.Height);
      using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(newBitmap))
      {
        // Every output color channel receives 0.3 of red, 0.59 of green and 0.11 of blue; alpha is
        // kept. Pure red at 255 becomes a gray of about 76.5 on each channel.
        var colorMatrix = new ColorMatrix(new[]
        {
          new[] {.3f, .3f, .3f, 0, 0},
          new[] {.59f, .59f, .59f, 0, 0},
          new[] {.11f, .11f, .11f, 0, 0},
          new[] {0f, 0, 0, 1, 0},
          new[] {0f, 0, 0, 0, 1}
        });

        var att = new ImageAttributes();
        att.SetColorMatrix(colorMatrix);
        g.DrawImage(
          original,
          new Rectangle(0, 0, original.Width, original.Height),
          0,
          0,
          original.Width,
          original.Height,
          GraphicsUnit.Pixel,
          att);
      }
      return newBitmap;
    }

    /// <summary>
    /// Pixels that satisfy the predicate are replaced with Color.Transparent in a copy.
    /// </summary>
    public static Bitmap MakeColorTransparent(Bitmap bmp, Predicate<Color> matches)
    {
      return ChangeColor(bmp, matches, Color.Transparent);
    }

    public static Bitmap ChangeColor(Bitmap bmp, Color oldColor, Color newColor)
    {
      // Matching compares all four ARGB components, so a pixel with the same RGB but a different
      // alpha is left alone.
      return ChangeColor(bmp, c => ColorUtility.AreEqualARGB(oldColor, c), newColor);
    }

    public static Bitmap ChangeColor(Bitmap bmp, Predicate<Color> matches, Color newColor)
    {
      // Pixels are edited in this copy, so the caller's bitmap is unchanged. The copy has the same
      // size as bmp, which lets the loop bounds come from bmp.
      var bitmap = new Bitmap(bmp);

      using (var data = new BitmapDataHolder(bitmap))
      {
        int width = bmp.Width;
        int height = bmp.Height;
        var pixels = new BitmapDataPixelManipulator(data.Data);
        for (int x = 0; x < width; x++)
        {
          for (int y = 0; y < height; y++)
          {
            Color color = pixels.Get(x, y);
            if (matches(color))
            {
              pixels.Set(x, y, newColor);
            }
          }
        }
      }
      return bitmap;
    }

    /// <summary>
    /// Paints the given image in place, replacing every pixel with the color.
    /// </summary>
    public static void Fill(Bitmap image, Color color)
    {
      using (Graphics g = Graphics.FromImage(image))
      {
        g.Clear(color);
      }
    }

    public static Bitmap CreateBitmap(int width, int height, Color color)
    {
      Bitmap bmp = new Bitmap(width, height);
      Fill(bmp, color);
      return bmp;
    }
  }
}
