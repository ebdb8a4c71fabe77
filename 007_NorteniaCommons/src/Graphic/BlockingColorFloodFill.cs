using System.Drawing;
using Nortenia.Commons.UI;

namespace Nortenia.Commons.Graphic
{
  /// <summary>
  /// Flood fill where the continuation policy is that fills expand unless
  /// they are blocked by a special target color.
  /// </summary>
  public class BlockingColorFloodFill : BaseFloodFillContinuationPolicy
  {
    readonly Color m_blockingColor;

    public BlockingColorFloodFill( Color blockingColor )
    {
      this.m_blockingColor = blockingColor;
    }

    /// <summary>
    /// Keeps spreading onto any pixel whose ARGB differs from the blocking color. The other
    /// arguments are not used.
    /// </summary>
    public override bool ShouldFill( int x, int y, PixelProvider pixelProvider, PixelAcceptor acceptor, PixelVisitTracker tracker )
    {
      Color c = pixelProvider.Get( x, y );

      // Comparison is exact ARGB, so a blocking color with different alpha does not block.
      return !c.AreEqualARGB( m_blockingColor );
    }

    public override void Reset()
    {
    }
  }
}
