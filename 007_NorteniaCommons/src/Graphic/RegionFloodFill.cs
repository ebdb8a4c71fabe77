using System.Drawing;
using Nortenia.Commons.IO;

namespace Nortenia.Commons.Graphic
{
/// <summary>
/// Uses a region to determine whether the pixel can be filled.
/// Works as either an InclusiveRegionFloodFill or InverseRegionFloodFill 
/// depending on the value of is "fillIfInRegion".
/// </summary>
public class RegionFloodFill : BaseFloodFillContinuationPolicy
{
    private Region m_region;
    private bool m_fillIfInRegion;

    public RegionFloodFill(Region region, bool fillIfInRegion)
    {
        m_region = region;
        m_fillIfInRegion = fillIfInRegion;
    }

    /// <summary>
    /// Only region membership counts. Pixel colors and the visited state are ignored.
    /// </summary>
    public override bool ShouldFill(int x, int y, PixelProvider provider, PixelAcceptor acceptor, PixelVisitTracker tracker)
    {
        bool isInRegion = m_region.IsVisible(x, y);
        if (isInRegion)
        {
            return m_fillIfInRegion;
        }
        else
        {
            return !m_fillIfInRegion;
        }
    }

    public override void Reset()
    {
    }
}
}
