/*
 * Integer and floating-point helpers: inclusive range tests, a three-way compare, and conversion
 * of loosely typed values (null, numbers or text) to int, long or double, with null read as zero.
 */
using System;

namespace Nortenia.Commons.Util
{
  public static class NumericUtility
  {
    public static bool IsNear( int value, int target, int tolerance )
    {
      return value >= ( target - tolerance ) &&
             value <= ( target + tolerance );
    }

    public static int CompareInts( int x, int y )
    {
      if ( x == y ) return 0;
      if ( x < y ) return -1;
      return 1;
    }

    public static bool IsBetweenInclusive( int value, int bounds1, int bounds2 )
    {
      // Bounds may come in either order, so (5, 10, 1) is true; equal bounds take the second
      // branch and accept only that value.
      return bounds2 > bounds1 ? value >= bounds1 && value <= bounds2 : value >= bounds2 && value <= bounds1;
    }
    
    public static int GetInt( this object obj )
    {
      int result;
      // The success flag is ignored, so a failed parse leaves 0.
      TryInt( obj, out result );
      return result;
    }
    
    public static bool TryInt( this object obj, out int value )
    {
      if ( null == obj )
      {
        value = 0;
        return true;
      }
      else if ( obj is decimal )
      {
        // Decimal, float and double all round half to even: 2.5 gives 2 and 3.5 gives 4.
        value = Convert.ToInt32( (decimal)obj );
        return true;
      }
      else if ( obj is string )
      {
        // Text is parsed with int.Parse, which throws on bad input instead of returning false.
        value = int.Parse( (string)obj );
        return true;
      }
      else if ( obj is int )
      {
        value = (int)obj;
        return true;
      }
      else if( obj is float )
      {
        value = (int)Math.Round( (float)obj );
        return true;
      }
      else if( obj is double )
      {
        value = (int)Math.Round( (double)obj );
        return true;
      }
      else
      {
        // Other types go through their text, so a long of 5 gives 5, while a long beyond the int
        // range returns false.
        return int.TryParse( obj.ToString(), out value );
      }
    }
    
    public static long GetLong( object obj )
    {
      if ( null == obj )
      {
        return 0L;
      }
      else if ( obj is decimal )
      {
        return Convert.ToInt64( (decimal)obj );
      }
      else if ( obj is string )
      {
        return long.Parse( (string)obj );
      }
      else if ( obj is long )
      {
        return (long)obj;
      }
      else if( obj is double )
      {
        return (long)Math.Round( (double)obj );
      }
      else
      {
        return long.Parse( obj.ToString() );
      }
    }

    public static double GetDouble( object obj )
    {
      if ( null == obj )
      {
        return 0.0d;
      }
      else if ( obj is double )
      {
        return (double)obj;
      }
      else if ( obj is decimal )
      {
        return decimal.ToDouble( (decimal)obj );
      }
      else
      {
        return double.Parse( obj.ToString() );
      }
    }

    public static double Percentage( long i1, long i2 )
    {      
      // Computed in float, so the result carries only about seven significant digits.
      // PercentageInt rounds half to even, so 1 of 8 gives 12, whereas MathUtility gives 13.
      return ( i1 / ( i2 * 1f ) ) * 100.0f;
    }

    public static int PercentageInt( long i1, long i2 )
    {
      return (int)Math.Round( Percentage( i1, i2 ) );
    }
  }
}
