using System.Drawing;
using System.Drawing.Imaging;
using Nortenia.Commons.UI;

namespace Nortenia.Commons.Graphic
{
  /// <summary>
  /// Provides for changing the color channels of an image.
  /// </summary>
  public static class ColorChanger
  {
    struct ColorChannelShift
    {
      public float Scale { get; set; }
      public float Translation { get; set; }
    }

    /// <summary>
    /// Builds the scale and offset that map the original channel value toward the target. Example:
    /// 130→80 gives scale 80/130 ≈ 0.615, and 130→200 gives offset 70/255.
    /// </summary>
    static ColorChannelShift CalcColorChannelShift( int original, int target )
    {
      // A zero channel can't be scaled, so the offset alone supplies the target.
      if( original == 0 )
      {
        return new ColorChannelShift() { Scale = 1.0f, Translation = target/255.0f };
      }
      if( target == 0 )
      {
        return new ColorChannelShift() { Scale = 0.0f, Translation = 0.0f };
      }

      int diff = target - original;
      if( diff == 0 )
      {
        return new ColorChannelShift() { Scale = 1.0f, Translation = 0.0f };
      }
      if( diff < 0 )
      {
        return new ColorChannelShift() { Scale = target/(original*1.0f), Translation = 0.0f };
      }
      return new ColorChannelShift() { Scale = 1.0f, Translation = diff/255.0f };
    }

    /// <summary>
    /// Transforms a grayscale image to a new color. This currently
    /// assumes that the base image is in a color range (130, 130, 130).
    /// This function is likely to have problems with images that have
    /// anti-aliasing.
    /// </summary>
    public static Image TransformColor( Image input, Color targetColor )
    {
      // The default assumes the grey base image uses 130 on every channel.
      var baseImageColor = Color.FromArgb( 130, 130, 130 );
      return TransformColor( input, baseImageColor, targetColor );
    }

    /// <summary>
    /// Transforms a image based on the baseImageColor to the targetColor.
    /// 
    /// This function is likely to have problems with images that have
    /// anti-aliasing.
    /// </summary>
    public static Image TransformColor( Image input, Color baseImageColor, Color targetColor )
    {
      var rtrans = CalcColorChannelShift( baseImageColor.R, targetColor.R );
      var gtrans = CalcColorChannelShift( baseImageColor.G, targetColor.G );
      var btrans = CalcColorChannelShift( baseImageColor.B, targetColor.B );

      var atts = new float[][]
      {
        new [] {rtrans.Scale, 0, 0, 0, 0},
        new [] {0, gtrans.Scale, 0, 0, 0},
        new [] {0, 0, btrans.Scale, 0, 0},
        new [] {0, 0, 0, 1.0f, 0},
        new [] {rtrans.Translation, gtrans.Translation, btrans.Translation, 0, 1.0f}
      };

      var cm = new ImageAttributes();
      cm.SetColorMatrix( new ColorMatrix( atts ), ColorMatrixFlag.Default, ColorAdjustType.Bitmap );
      Image result = new Bitmap( input.Width, input.Height );

      using( Graphics ig = Graphics.FromImage( result ) )
      {
        ig.DrawImage( input, new Rectangle( 0, 0, input.Width, input.Height ), 0, 0, input.Width, input.Height, GraphicsUnit.Pixel, cm );
      }
      return result;
    }
  }
}
