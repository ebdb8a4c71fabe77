/*
 * Wraps the image given at construction and returns that same reference from Image.
 */
using Image = System.Drawing.Image;

namespace Nortenia.Commons.Graphic
{
	public class SimpleImageReference : CommonInterfaces.Graphic.IImageReference
	{
		private readonly Image m_image;

		public SimpleImageReference( Image image )
		{
			m_image = image;
		}

		public Image Image
		{
			get { return m_image; }
		}
	}
}
