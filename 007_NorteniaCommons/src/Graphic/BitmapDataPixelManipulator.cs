/*
 * Adds pixel writing through PixelUtility.SetPixel to the reading provider, over the same locked
 * BitmapData.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Nortenia.Commons.Graphic
{
  internal class BitmapDataPixelManipulator : BitmapDataPixelProvider
  {
    public BitmapDataPixelManipulator( BitmapData data )
      : base( data )
    {
    }

    public void Set( int x, int y, Color color )
    {
      PixelUtility.SetPixel( x, y, Data, color );
    }
  }
}
