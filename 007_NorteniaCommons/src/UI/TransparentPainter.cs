/*
 * Draws images with their alpha scaled by a fixed opacity.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Nortenia.Commons.UI
{
	public class TransparentPainter
	{
		private readonly ImageAttributes m_imageAttributes;

		public TransparentPainter(float opacity)
		{
			// A new ColorMatrix is the identity, so setting only Matrix33 scales alpha and leaves
			// colors alone; for example 0.5 halves each pixel's alpha.
			ColorMatrix matrix = new ColorMatrix();
			matrix.Matrix33 = opacity;
			m_imageAttributes = new ImageAttributes();
			m_imageAttributes.SetColorMatrix(matrix,
				ColorMatrixFlag.Default,
				ColorAdjustType.Bitmap);
		}

		public void DrawImage(Graphics g, Image image, int destX, int destY)
		{
			DrawImage(g, image, new Rectangle(destX, destY, image.Width, image.Height));
		}

		/// <summary>
		/// The whole source image is stretched to fill destRect.
		/// </summary>
		public void DrawImage(Graphics g, Image image, Rectangle destRect)
		{
			g.DrawImage(image,
				destRect,
				0, 0, image.Width, image.Height,
				GraphicsUnit.Pixel, m_imageAttributes);

		}
	}
}
