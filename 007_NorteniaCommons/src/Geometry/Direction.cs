using System;

namespace Nortenia.Commons.Geometry
{
    /// <summary>
    /// Contains direction values.
    /// </summary>
    public class Direction : AbstractXYValue
    {
        public Direction(int x, int y) : base(x, y) { }

        /// <summary>
        /// Creates a new instance of Xy.  (This function is used
        /// by the framework when we need to create value objects of the same
        /// time from this class.)
        /// </summary>
        public override XYValue newInstance(int x, int y)
        {
            return new Direction(x, y);
        }

        /// <summary>
        /// Transforms a given direction into a direction that only 
        /// points out of the quadrant located at 0,0.
        /// </summary>
        public static Direction Abs(Direction direction)
        {
            int x = Math.Abs(direction.X);
            int y = Math.Abs(direction.Y);
            return new Direction(x, y);
        }
    }
}
