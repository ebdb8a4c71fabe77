/*
 * Compares doubles within a decimal tolerance and rejects NaN, infinities and values near zero.
 */
using System;

namespace Nortenia.Commons.Util
{
  public static class DoubleExtensions
  {
    public static bool EqualsWithPrecision( this double left, double right, int precision )
    {
      // Precision 2 gives a range of 0.01, so 1.234 and 1.243 (difference 0.009) count as equal;
      // the test is strict.
      var range = 1.0d / Math.Pow( 10.0d, precision );
      return Math.Abs( left - right ) < range;
    }

    /// <see cref="EqualsWithPrecision"/>
    public static bool EqualWithPrecision( double left, double right, int precision )
    {
      return EqualsWithPrecision( left, right, precision );
    }

    public static bool IsValidNonZero( this double value )
    {
      // Values within 0.0000001 of zero, of either sign, count as zero.
      return value.IsValidValue() && ( value > 0.0000001d || value < -0.0000001d );
    }

    public static bool IsValidValue( this double value )
    {
      return !double.IsNaN( value ) && ! double.IsInfinity( value );
    }
  }
}
