/*
 * Gives direct 32-bit ARGB pixel access to a bitmap by locking its whole area on construction and
 * unlocking it on Dispose, so callers use Scan0, Stride, Width and Height between the two. An
 * Image in another pixel format is first redrawn into a new 32bpp ARGB bitmap, which is then
 * locked read-write.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Nortenia.Commons.Graphic
{
  public sealed class BitmapDataHolder : IDisposable
  {
    private readonly Bitmap m_bitmap = null;
    private BitmapData m_bmd = null;

    public BitmapDataHolder( Bitmap bitmap, ImageLockMode imageLockMode )
    {
      m_bitmap = bitmap;
      // The lock always requests Format32bppArgb, so each pixel in the locked buffer is four
      // bytes.
      m_bmd = m_bitmap.LockBits( new Rectangle( 0, 0, bitmap.Width, bitmap.Height ), imageLockMode, PixelFormat.Format32bppArgb );
    }

    public BitmapDataHolder( Image image )
      : this( NormalizeBitmap( image ), ImageLockMode.ReadWrite )
    {
    }

    private static Bitmap NormalizeBitmap( Image image )
    {
      Bitmap bitmap;
      if( PixelFormat.Format32bppArgb != image.PixelFormat )
      {
        bitmap = new Bitmap( image.Width, image.Height, PixelFormat.Format32bppArgb );
        using( Graphics g = Graphics.FromImage( bitmap ) )
        {
          // Note: InterpolationMode.High and related settings look better, but make colours
          // outside the drawn image area (ie the transparent bits) non-transparent. This 
          // looks like a bug in GDI+.
          g.InterpolationMode = InterpolationMode.NearestNeighbor;
          g.DrawImage( image, new Rectangle( 0, 0, image.Width, image.Height ), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel );
        }
      }
      else
      {
        // When the image is already 32bpp ARGB, the same instance is cast and locked, so the
        // caller's image is the one locked; the cast throws if the image is not a Bitmap.
        bitmap = (Bitmap) image;
      }
      return bitmap;
    }

    public BitmapData Data
    {
      get
      {
        return m_bmd;
      }
    }

    public Bitmap Bitmap
    {
      get
      {
        return m_bitmap;
      }
    }

    public IntPtr Scan0
    {
      get
      {
        return m_bmd.Scan0;
      }
    }

    public int Stride
    {
      get
      {
        return m_bmd.Stride;
      }
    }

    public int Height
    {
      get
      {
        return m_bmd.Height;
      }
    }

    public int Width
    {
      get
      {
        return m_bmd.Width;
      }
    }

    public void Dispose()
    {
      // Nulling the data makes a second Dispose do nothing; after Dispose, Scan0, Stride, Height
      // and Width read from null and throw.
      if( null != m_bmd )
      {
        m_bitmap.UnlockBits( m_bmd );
        m_bmd = null;
      }
    }
  }
}
