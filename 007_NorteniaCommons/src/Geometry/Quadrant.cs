using Nortenia.Commons.Util;

namespace Nortenia.Commons.Geometry
{
  /// <summary>
  /// One of four fixed quadrants, each with sign factors used to reflect points.
  /// </summary>
  public class Quadrant
  {
    private string shortName;
    private string longName;
    private int x;
    private int y;

    private Quadrant( string shortName, string longName, int x, int y )
    {
      this.shortName = shortName;
      this.longName = longName;
      this.x = x;
      this.y = y;
    }

    /// <summary>
    /// Gets the short name of this quadrant (e.g. UL).
    /// </summary>
    public string ShortName
    {
      get
      {
        return shortName;
      }
    }

    /// <summary>
    /// Gets the long name of this quadrant (e.g. upper-left).
    /// </summary>
    public string LongName
    {
      get
      {
        return longName;
      }
    }

    /// <summary>
    /// Horizontal "factor" of this Quadrant -- can be +1 or -1
    /// </summary>
    public int X
    {
      get
      {
        return x;
      }
    }

    /// <summary>
    /// Vertical "factor" of this Quadrant -- can be +1 or -1
    /// </summary>
    public int Y
    {
      get
      {
        return y;
      }
    }

    public static Quadrant UL = new Quadrant( "UL", "upper-left", -1, -1 );
    public static Quadrant UR = new Quadrant( "UR", "upper-right", 1, -1 );
    public static Quadrant LR = new Quadrant( "LR", "lower-right", 1, 1 );
    public static Quadrant LL = new Quadrant( "LL", "lower-left", -1, 1 );

    /// <summary>
    /// Returns null for any point on an axis, including the origin, since no quadrant holds it.
    /// </summary>
    public static Quadrant FromPoint( int x, int y )
    {
      // Assumes screen coordinates, where negative Y is upward.
      if( x < 0 && y < 0 )
      {
        return UL;
      }
      else if( x < 0 && y > 0 )
      {
        return LL;
      }
      else if( x > 0 && y > 0 )
      {
        return LR;
      }
      else if( x > 0 && y < 0 )
      {
        return UR;
      }
      else
      {
        return null;
      }
    }
  }
}
