using System;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.Commons.Graphic;
using Nortenia.CyvoBex.Resources;

namespace Nortenia.CyvoBex.Ink
{
  /// <summary>
  /// A collection of ink utility methods.
  /// </summary>
  public static class InkUtility
  {
    /// <summary>
    /// Compares only stylus points, within 0.1 per coordinate and pressure; drawing attributes such
    /// as colour are not checked.
    /// </summary>
    public static bool AreEqual( Stroke s1, Stroke s2 )
    {
      if ( s1 == s2 )
        return true;
      if ( s1 == null || s2 == null )
        return false;

      if ( s1.StylusPoints.Count != s2.StylusPoints.Count )
        return false;

      int count = s1.StylusPoints.Count;
      for ( int i = 0; i < count; i++ )
      {
        if ( AreDifferent( s1.StylusPoints[ i ], s2.StylusPoints[ i ] ) )
          return false;
      }

      return true;
    }

    private static bool AreDifferent( StylusPoint lhs, StylusPoint rhs )
    {
      return AreDifferent( lhs.X, rhs.X ) ||
             AreDifferent( lhs.Y, rhs.Y ) ||
             AreDifferent( lhs.PressureFactor, rhs.PressureFactor );
    }

    private static bool AreDifferent( double lhs, double rhs )
    {
      // For example, 1.0 and 1.05 count as the same, while 1.0 and 1.2 differ.
      return Math.Abs( lhs - rhs ) > 0.1;
    }

    /// <summary>
    /// Create a bitmap containing a rendering of the specified pen.
    /// </summary>
    /// <param name="pen">The pen to create bitmap for.</param>
    /// <returns>The bitmap containing rendering of the specified pen.</returns>
    public static System.Drawing.Bitmap RecolorPen( PenDefinition pen, int sizeInPixels )
    {
      // The source icons are drawn in magenta so that colour can be swapped for the pen's. Any
      // size other than 20 uses the 32 pixel icon.
      var bitmap =
        pen.PenType == PenDefinition.PenTypeEnum.Brush
          ? ( sizeInPixels == 20 ? ProductResources.img_Brush_magenta_20 : ProductResources.img_Brush_magenta_32 )
          : ( sizeInPixels == 20 ? ProductResources.img_pen_magenta_20 : ProductResources.img_pen_magenta_32 );

      return BitmapUtility.ChangeColor( bitmap, System.Drawing.Color.Magenta, pen.Color );
    }
  }
}
