/*
 * Makes a WPF Image take hits only on pixels that are not nearly transparent, so clicks on
 * see-through parts pass to whatever lies underneath.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Nortenia.Commons.Util;

namespace Nortenia.WinControls
{
  public class OpaqueClickableImage : Image
  {
    // http://stackoverflow.com/questions/3042286/how-to-achieve-transparent-picturebox-with-background-image
    
    private static readonly LogHelper m_logger = new LogHelper( "Nortenia.WinControls.OpaqueClickableImage" );

    protected override HitTestResult HitTestCore( PointHitTestParameters hitTestParameters )
    {
      try {
        System.Windows.Media.Imaging.BitmapSource source = (System.Windows.Media.Imaging.BitmapSource) this.Source;

        // Scales the hit point from layout size to pixel size. For example, a hit at X 50 on an
        // image 200 wide with 100 source pixels reads pixel column 25.
        int x = (int)(hitTestParameters.HitPoint.X/this.ActualWidth * source.PixelWidth);
        int y = (int)(hitTestParameters.HitPoint.Y/this.ActualHeight * source.PixelHeight);

        byte[] pixel = new byte[4];
        source.CopyPixels( new Int32Rect(x, y, 1, 1), pixel, 4, 0 );

        if ( pixel[3] < 10 )
          return null;

        return new PointHitTestResult( this, hitTestParameters.HitPoint );
      } catch( Exception ex ){
        m_logger.LogWarning( "Error on HitTestCore. This happens infrequently and is not problematic, but you don't want it stopping the app. Message=" + ex.Message );
        return null;
      }
    }
  }
}
