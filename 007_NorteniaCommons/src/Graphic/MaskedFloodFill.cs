/*
 * Flood-fill continuation policy that refuses pixels blocked in its mask. On the first call, it
 * checks that the pixel source has the same width and height as the mask, and throws
 * IllegalValueException if it does not.
 */
using Nortenia.Commons.Value;

namespace Nortenia.Commons.Graphic
{
	public class MaskedFloodFill : BaseFloodFillContinuationPolicy
	{
		private readonly BitmapMask m_mask;
		private readonly bool m_maskValue;
		
		private PixelProvider m_pixelProvider = null;

		public MaskedFloodFill( BitmapMask mask, bool maskValue )
		{
			m_mask = new BitmapMask( mask );
			m_maskValue = maskValue;
		}

		public int Width { get { return m_mask.Width; } }

		public int Height { get { return m_mask.Height; } }

		public override bool ShouldFill( int x, int y, PixelProvider pixelProvider, PixelAcceptor acceptor,
										 PixelVisitTracker tracker )
		{
			// The size check runs only until a provider is stored. Later calls skip it, even if
			// they pass a different provider.
			if ( null == m_pixelProvider )
			{
				if ( pixelProvider.Width != m_mask.Width )
				{
					throw new IllegalValueException(string.Format( "BitmapMask does not match bitmap data in width.  "+
						"BitmapMask width is {0:d} and bitmap width is {1:d}.", m_mask.Width, pixelProvider.Width ) );
				}
				if ( pixelProvider.Height != m_mask.Height )
				{
					throw new IllegalValueException( string.Format( "BitmapMask does not match bitmap data in height.  " +
						"BitmapMask height is {0:d} and bitmap height is {1:d}.", m_mask.Height, pixelProvider.Height ) );
				}
				m_pixelProvider = pixelProvider;
			}
			// Pixels past the right or bottom edge are refused before the mask is queried, so
			// IsMaskedOrSurrounded only sees x below Width and y below Height.
			return x < m_mask.Width && y < m_mask.Height && !( m_mask.IsMaskedOrSurrounded( x, y, m_maskValue, 1 ) );
		}

		public override void Reset()
		{

		}
	}
}
