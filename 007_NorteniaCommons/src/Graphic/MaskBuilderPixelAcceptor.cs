/*
 * Pixel acceptor that marks each accepted pixel in a mask of fixed size, so the result of a fill
 * can be read back as a BitmapMask.
 */
namespace Nortenia.Commons.Graphic
{
	public class MaskBuilderPixelAcceptor : PixelAcceptor
	{
		private BitmapMask m_mask;

		public MaskBuilderPixelAcceptor( int width, int height )
		{
			m_mask = new BitmapMask( width, height );
		}

		public void Put( int x, int y )
		{
			// Points outside the mask are dropped silently.
			if ( InRange( x, y ) )
			{
				m_mask[x, y] = true;
			}
		}

		private bool InRange( int x, int y )
		{
			return x >= 0 && x < m_mask.Width && y >= 0 && y < m_mask.Height;
		}

		public BitmapMask Mask
		{
			get { return m_mask; }
		}
	}
}
