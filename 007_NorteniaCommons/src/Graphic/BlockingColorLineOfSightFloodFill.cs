using System;
using System.Drawing;
using System.Linq;
using Nortenia.Commons.UI;

namespace Nortenia.Commons.Graphic
{
  /// <summary>
  /// A flood fill continuation policy that uses the rule that
  /// light of sight is based on a blocking color.
  /// </summary>
  public class BlockingColorLineOfSightFloodFill : BaseFloodFillContinuationPolicy
  {
    readonly Color m_blockingColor;

    public BlockingColorLineOfSightFloodFill( Color blockingColor )
    {
      this.m_blockingColor = blockingColor;
    }

    /// <summary>
    /// Walks the line between Origin and the target in reverse. Any pixel on that path equal in
    /// ARGB to the blocking color stops the fill at the target.
    /// </summary>
    public override bool ShouldFill( int x, int y, PixelProvider pixelProvider, PixelAcceptor acceptor, PixelVisitTracker tracker )
    {
      Point dest = new Point( x, y );
      LineWalker lw = new LineWalker( Origin, dest, LineWalker.Direction.Reverse );
      while( lw.HasNotReachedTarget() )
      {
        Point location = lw.Advance();
        Color c = pixelProvider.Get( location.X, location.Y );
        if( c.AreEqualARGB( m_blockingColor ) )
        {
          return false;
        }
      }
      return true;
    }

    public override void Reset()
    {
    }
  }
}
