/*
 * Returns a recolored copy of an image in which every pixel whose ARGB matches Color.Magenta
 * becomes the given color; the source image is left unchanged, and null input returns null.
 */
using System.Drawing;
using Nortenia.Commons.UI;

namespace Nortenia.WinControls.DevExpressExtensions
{
	internal static class GlyphColorizer
	{
		public static Image UpdateImageWithSelectedColor( Image sourceImage, Color color )
		{
			if (null != sourceImage)
			{
				var newImage = new Bitmap(sourceImage);

				// Replace all pixel that is equal to 'Color.Magenta' with current color
				for (var i = 0; i < newImage.Width; ++i)
				{
					for (var j = 0; j < newImage.Height; ++j)
					{
						var pixelColor = newImage.GetPixel(i, j);
						if (ColorUtility.AreEqualARGB(Color.Magenta,pixelColor))
						{
							newImage.SetPixel(i, j, color);
						}
					}
				}
				return newImage;
			}
			else
			{
				return null;
			}
		}
	}
}
