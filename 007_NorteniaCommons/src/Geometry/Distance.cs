using System;

namespace Nortenia.Commons.Geometry
{
    /// <summary>
    /// A distance: consisting of two separate dimensions...
    /// </summary>
    public class Distance : AbstractXYValue
    {
        public Distance(int x, int y) : base(x, y) { }

        /// <summary>
        /// Signed difference from the first point to the second.
        /// </summary>
        public Distance(int x0, int y0, int x1, int y1) : base(x1 - x0, y1 - y0) { }

        /// <summary>
        /// Creates a new instance of Xy.  (This function is used
        /// by the framework when we need to create value objects of the same
        /// time from this class.)
        /// </summary>
        public override XYValue newInstance(int x, int y)
        {
            return new Distance(x, y);
        }

        /// <summary>
        /// Create a new distance object that is pointing towards where the actual X and Y are pointing at, but both components will point into the same direction (which direction does not really matter)...
        /// </summary>
        public Distance Abs()
        {
            // Returns the same instance when both components are already non-negative.
            if (X >= 0 && Y >= 0)
            {
                //It's already absolute.  No point in setting up a new
                //instance as we would not be able to make it more absolute anyway
                return this;
            }
            else
            {
                return new Distance(Math.Abs(X), Math.Abs(Y));
            }
        }

        /// <summary>
        /// Let taxicabs describe two parts of a path: one horizontal, one vertical... 
        /// In a circular system one can travel both (vertical and horizontal) at the same time.
        /// Hence if you have a distance you can easily distinguish it between the diagonal it goes off in and the remaining taxicab parts.
        /// </summary>
        public int ToGridSquares()
        {
            Distance abs = Abs();
            int diagonalCount = Math.Min(abs.X, abs.Y);
            //Calculate the physical diagonal count in grid squares by using this interesting formula 
            //to account for > 1 block distances:
            int diagonalGridSquares = (diagonalCount / 2 * 2) + (diagonalCount / 2) + (diagonalCount % 2);
            //Now subtract the virtual diagonal length from the maximum (the circle based approach, where each
            //point is moved diagonally towards the center) and add the result to the
            //physical diagonal length in grid squares
            int horizontOrVerticalGridSquares = Math.Max(abs.X, abs.Y) - diagonalCount;

            return diagonalGridSquares + horizontOrVerticalGridSquares;
        }
    }
}
