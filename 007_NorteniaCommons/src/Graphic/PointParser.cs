/*
 * Parses points written as "x,y"; TryParse reports failure through its result, and Parse turns
 * that failure into a FormatException.
 */
using System;
using System.Drawing;

namespace Nortenia.Commons.Graphic
{
    /// <summary>
    /// Provides utility methods to parse Point values.
    /// </summary>
    public static class PointParser
    {
        public static Point Parse(string value)
        {
            Point pt;
            if (TryParse(value, out pt))
            {
                return pt;
            }

            throw new FormatException(string.Format("String \"{0}\" is not a valid point.", value));
        }

        public static bool TryParse(string value, out Point pt)
        {
            // pt stays Point.Empty on every failing path: null or empty text, a number of parts
            // other than two such as "1,2,3", or a part that is not an int.
            pt = Point.Empty;
            if (!string.IsNullOrEmpty(value))
            {
                string[] comp = value.Split(',');
                if (comp.Length == 2)
                {
                    int xComp;
                    int yComp;
                    // int.TryParse allows surrounding whitespace and a sign, so " -3, 4" gives
                    // (-3,4).
                    if (int.TryParse(comp[0], out xComp) && int.TryParse(comp[1], out yComp))
                    {
                        pt = new Point(xComp, yComp);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
