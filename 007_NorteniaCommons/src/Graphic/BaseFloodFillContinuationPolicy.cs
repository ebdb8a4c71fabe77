/*
 * Stores the flood fill's starting point and colour for subclasses, which decide pixel by pixel
 * whether filling continues. SetOrigin must run before a fill because it records both values and
 * then calls Reset.
 */
using System.Drawing;

namespace Nortenia.Commons.Graphic
{
  public abstract class BaseFloodFillContinuationPolicy : IFloodFillContinuationPolicy
  {
    private Point m_origin;
    private Color m_originColor;

    public abstract bool ShouldFill( int x, int y, PixelProvider provider, PixelAcceptor acceptor, PixelVisitTracker tracker );

    public abstract void Reset();

    public void SetOrigin( Point origin, Color originColor )
    {
      m_origin = origin;
      m_originColor = originColor;
      Reset();
    }

    protected Point Origin
    {
      get
      {
        return m_origin;
      }
    }

    protected Color OriginColor
    {
      get
      {
        return m_originColor;
      }
    }
  }
}
