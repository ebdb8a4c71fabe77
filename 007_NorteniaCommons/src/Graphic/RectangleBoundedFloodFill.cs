/*
 * Continuation policy that accepts a pixel only when it lies inside a fixed rectangle. It keeps no
 * state for a single fill, so SetOrigin and Reset do nothing.
 */
using System.Drawing;
using Nortenia.Commons.Geometry;

namespace Nortenia.Commons.Graphic
{
	public class RectangleBoundedFloodFill : IFloodFillContinuationPolicy
	{
		private Rectangle m_bounds;

		public RectangleBoundedFloodFill(Rectangle bounds )
		{
			m_bounds = bounds;
		}

		public bool ShouldFill( int x, int y, PixelProvider provider, PixelAcceptor acceptor, PixelVisitTracker tracker )
		{
			// Contains excludes the right and bottom edges: bounds (0,0,10,10) accept x from 0 to
			// 9.
			return m_bounds.Contains( x, y );
		}

		public void SetOrigin( Point origin, Color originColor )
		{
		}

		public void Reset()
		{
		}
	}
}
