using System;

namespace Nortenia.Commons.Geometry
{
  /// <summary>
  /// A point in a GenericGrid
  /// </summary>
  [Serializable]
  public class GridLocation : Location
  {
    /// <summary>
    /// Each read returns a new instance at (0,0).
    /// </summary>
    public static GridLocation Empty
    {
      get
      {
        return new GridLocation();
      }
    }

    public GridLocation()
      : this( 0, 0 )
    {
    }

    /// <summary>
    /// Creates a new GridLocation
    /// </summary>
    public GridLocation( int x, int y )
      : base( x, y )
    {
    }

    /// <summary>
    /// Calculates a new location adjacent to the supplied <see
    /// cref="origin"/> in <see cref="direction"/>.
    /// </summary>
    /// <param name="origin">The original location.</param>
    /// <param name="direction">The direction to calculate the destination from.</param>
    /// <returns>The calculated destination.</returns>
    public static GridLocation Destination( GridLocation origin, CardinalDirection direction )
    {
      // Adds the direction's X and Y offsets to the origin, so a direction is expected to hold a
      // unit step.
      return new GridLocation( origin.X + direction.X,
                  origin.Y + direction.Y );
    }

    public override XYValue newInstance( int x, int y )
    {
      return new GridLocation( x, y );
    }
  }
}
