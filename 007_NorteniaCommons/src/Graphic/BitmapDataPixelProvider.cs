/*
 * Reads pixels from locked BitmapData through PixelUtility.GetPixel, and caches the width and
 * height at construction for bounds checks.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Nortenia.Commons.Graphic
{
  internal class BitmapDataPixelProvider : PixelProvider
  {
    private BitmapData m_data;
    private int m_width;
    private int m_height;

    public BitmapDataPixelProvider( BitmapData data )
    {
      m_data = data;

      m_width = data.Width;
      m_height = data.Height;
    }

    public override bool Equals( object obj )
    {
      if( this == obj ) return true;
      BitmapDataPixelProvider that = obj as BitmapDataPixelProvider;

      if( null == that ) return false;
      // Equality compares the wrapped BitmapData by reference, so two providers over the same lock
      // compare equal and hash alike.
      return this.m_data == that.m_data;
    }

    public override int GetHashCode()
    {
      return m_data.GetHashCode();
    }

    protected BitmapData Data
    {
      get
      {
        return m_data;
      }
    }

    public Color Get( int x, int y )
    {
      return PixelUtility.GetPixel( x, y, m_data );
    }

    public int Width
    {
      get
      {
        return m_width;
      }
    }

    public int Height
    {
      get
      {
        return m_height;
      }
    }

    public bool IsPixelWithinImage( int x, int y )
    {
      // Bounds are half-open: for width 10, x from 0 to 9 passes, while x = 10 or x = -1 fails.
      return ( x > -1 && y > -1 && x < m_width && y < m_height );
    }
  }
}
