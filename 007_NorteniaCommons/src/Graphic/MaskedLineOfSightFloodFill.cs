/*
 * Flood-fill continuation policy that fills a pixel only if the mask does not block it and the
 * line back to the origin reaches no masked pixel. m_filled caches each answer so that later walks
 * can stop early, and Reset clears it between fills.
 */
using Nortenia.Commons.Geometry;
using Point = System.Drawing.Point;

namespace Nortenia.Commons.Graphic
{
	public class MaskedLineOfSightFloodFill : BaseFloodFillContinuationPolicy
	{
		private BitmapMask m_mask;
		private bool m_maskValue;
		private BitmapMask m_filled;
		private int m_fillCount;

		public MaskedLineOfSightFloodFill( BitmapMask mask, bool maskValue )
		{
			m_mask = new BitmapMask( mask );
			m_maskValue = maskValue;
			m_filled = new BitmapMask( m_mask.Width, m_mask.Height );
		}

		public override void Reset()
		{
			m_fillCount = 0;
			m_filled.Clear();
		}

		public bool ShouldFill( int x, int y, PixelAcceptor acceptor, PixelVisitTracker tracker )
		{
			return ShouldFill( x, y, null, acceptor, tracker );
		}

		public override bool ShouldFill( int x, int y, PixelProvider provider, PixelAcceptor acceptor, PixelVisitTracker tracker )
		{
			if ( x < 0 || y < 0 ) return false;
			// The target is marked visited before any check. A refused pixel keeps false in
			// m_filled, so any later walk that reaches it stops with false.
			tracker.RecordVisit( x, y );
			if ( x >= m_mask.Width || y >= m_mask.Height || ( m_mask.IsMaskedOrSurrounded( x, y, m_maskValue, 2 ) ) )
			{
				return false;
			}
			var targetPoint = new Point( x, y );
			// Reverse makes the walk start at the target and step toward the origin. The first
			// masked or already visited pixel it meets settles the answer.
			var walker = new LineWalker( Origin, targetPoint, LineWalker.Direction.Reverse );
			bool canSee = true;
			while ( walker.HasNotReachedTarget() )
			{
				Point point = walker.Advance();
				if ( m_mask.IsMasked( point.X, point.Y ) )
				{
					canSee = false;
					tracker.RecordVisit( point.X, point.Y );
					// A blocking pixel is marked visited and unfilled, so any later walk that
					// reaches it stops there at once.
					m_filled[point.X, point.Y] = false;
					break;
				}
				else if ( tracker.AlreadyVisited( point.X, point.Y ) )
				{
					canSee = m_filled[point.X, point.Y];
					break;
				}
			}
			if ( canSee ) m_fillCount++;
			m_filled[x, y] = canSee;
			return canSee;
		}
	}
}
