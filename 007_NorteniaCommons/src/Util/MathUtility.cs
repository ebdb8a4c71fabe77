/*
 * Gives an integer percentage with midpoint rounding away from zero, so 1 of 8 (12.5) gives 13.
 * Max is null-aware: a missing value yields the other one, or null when both are missing.
 */
using System;

namespace Nortenia.Commons.Util
{
  public static class MathUtility
  {
    public static int PercentageAsInt( long part, long total )
    {
      return (int) Math.Round( part / ( total * 1d ) * 100d, 0, MidpointRounding.AwayFromZero );
    }

    public static int? Max( int? lhs, int? rhs )
    {
      if ( lhs.HasValue )
      {
        return rhs.HasValue ? new int?( Math.Max( lhs.Value, rhs.Value ) ) : lhs;
      }
      else
      {
        return rhs;
      }
    }
  }
}
