/*
 * Builds a Region as the union of the rectangles RectangleExtractor finds for the matching mask
 * cells.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Nortenia.Commons.Graphic
{
/// <summary>
/// Static methods to convert masks into a region.
/// </summary>
public static class RegionExtractor
{
    public static Region ExtractRegion(BitmapMask mask, bool matchingValue)
    {
        List<Rectangle> recs = RectangleExtractor.ExtractRectangles(mask, matchingValue);
        Region region;

        region = new Region();
        // A new Region covers an infinite area, so it must be emptied before the unions.
        region.MakeEmpty();
        foreach (Rectangle r in recs)
        {
            region.Union(r);
        }

        return region;
    }
}
}
