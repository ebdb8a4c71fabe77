using System.Collections.Generic;
using Nortenia.Commons.Geometry;

namespace Nortenia.Commons.Graphic
{
  /// <summary>
  /// A flood fill implementation where light of sight is impelmented by 
  /// a set of connected barrier segments.
  /// </summary>
  public class BarrierSegmentLightOfSightFloodFill : BaseFloodFillContinuationPolicy
  {
    readonly IEnumerable<LineSegment> m_barrierSegments; 
    
    /// <summary>
    /// With no barriers, every pixel has line of sight.
    /// </summary>
    public BarrierSegmentLightOfSightFloodFill()
    {
      m_barrierSegments = new LineSegment[ 0 ];
    }

    public BarrierSegmentLightOfSightFloodFill( IEnumerable<LineSegment> barrierSegments )
    {
      this.m_barrierSegments = barrierSegments;
    }

    /// <summary>
    /// Fill is allowed only where the barrier segments leave a line of sight from Origin to the
    /// pixel. Pixel colors play no part.
    /// </summary>
    public override bool ShouldFill( int x, int y, PixelProvider pixelProvider, PixelAcceptor acceptor, PixelVisitTracker tracker )
    {
      return BarrierSegmentLineOfSightCalculator.HasLineOfSight( this.Origin, x, y, m_barrierSegments );
    }

    public override void Reset()
    {
    }
  }
}
