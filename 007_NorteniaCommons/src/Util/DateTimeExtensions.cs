/*
 * Compares DateTime values with each other or with TimeProvider.Now; IsBefore is strict, so equal
 * times return false.
 */
using System;

namespace Nortenia.Commons.Util
{
  public static class DateTimeExtensions
  {
    public static bool IsBeforeNow( this DateTime dateTime )
    {
      return dateTime.IsBefore( TimeProvider.Now );
    }

    public static bool IsBefore( this DateTime dateTime, DateTime other )
    {
      return 0 > dateTime.CompareTo( other );
    }

    public static bool IsWithin( this DateTime dateTime, TimeSpan timeSpan )
    {
      // A future time gives a negative difference, so it always counts as within.
      return TimeProvider.Now.Subtract( dateTime ).TotalSeconds <= timeSpan.TotalSeconds;
    }
  }
}
