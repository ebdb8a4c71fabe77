/*
 * A Location for pixel coordinates; newInstance builds another PixelLocation, and
 * PixelVisitTracker uses this type.
 */
using Nortenia.Commons.Geometry;

namespace Nortenia.Commons.Graphic
{
    /// <summary>
    /// A pixel specific location. 
    /// </summary>
    public class PixelLocation : Location
    {
        public PixelLocation(int x, int y) : base(x, y) { }

        public override XYValue newInstance(int x, int y)
        {
            return new PixelLocation(x, y);
        }
    }
}
