/*
 * Flood-fill continuation policy that accepts a pixel only when its distance from the fill origin
 * is no greater than the fixed maximum.
 */
using Nortenia.Commons.Geometry;
using Point = System.Drawing.Point;

namespace Nortenia.Commons.Graphic
{
	public class LimitedDistanceFloodFill : BaseFloodFillContinuationPolicy
	{
		private readonly double m_maxDistance;

		public LimitedDistanceFloodFill( double maxDistance )
		{
			m_maxDistance = maxDistance;
		}
		
		public override bool ShouldFill( int x, int y, PixelProvider pixelProvider, PixelAcceptor acceptor, PixelVisitTracker tracker )
		{
			double distance = GeometricOperations.Distance( Origin.X, Origin.Y, x, y );
			// The test is inclusive, so with a maximum of 5 a pixel at distance exactly 5 is still
			// filled.
			return ( distance <= m_maxDistance );
		}

		public override void Reset()
		{
		}
	}
}
