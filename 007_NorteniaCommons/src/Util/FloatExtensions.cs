/*
 * Float forms of the precision comparison: the difference is taken in float, then compared with
 * the same double range, for example 0.01 for precision 2.
 */
using System;

namespace Nortenia.Commons.Util
{
  public static class FloatExtensions
  {
    public static bool EqualsWithPrecision( this float left, float right, int precision )
    {
      var range = 1.0d / Math.Pow( 10.0d, precision );
      return Math.Abs( left - right ) < range;
    }

    /// <see cref="EqualsWithPrecision"/>
    public static bool EqualWithPrecision( float left, float right, int precision )
    {
      return EqualsWithPrecision( left, right, precision );
    }
  }
}
