using System;
using System.Collections.Generic;

namespace Nortenia.Commons.Lang
{
  /// <summary>
  /// Controls iteration over a String to subdivide it into sections.
  /// This is useful when you need to take a large string and break it down into smaller pieces.
  /// </summary>
  public class StringIterator
  {
    /// <summary>
    /// Iterates over the supplied string dividing it into sections based upon length.  If a string
    /// shorter than length characters is supplied then that string is returned.  Each string other
    /// than the last will contain exactly length characters, the last character will contain between
    /// 1 and length characters inclusive.  If you call this method with a zero-length String or
    /// null, it returns no substring pieces; that is, the iterator's
    /// first call to <see cref="IEnumerator{T}.MoveNext"/> will return false immediately.
    /// </summary>
    /// <param name="s">The string to iterate over.</param>
    /// <param name="length">The length of each string.</param>
    /// <returns>The string iterator that can be used to break the string into pieces.</returns>
    public static IEnumerable<string> SubStringsOf( string s, int length )
    {
      // For example, "abcdefg" with length 3 yields "abc", "def" and "g". A length of zero or less
      // never advances i, so the loop does not end.
      for( int i = 0; null != s && i < s.Length; i += length )
      {
        // When i + length equals the length, the else branch takes the same exact-length tail.
        yield return i + length < s.Length ? s.Substring( i, length ) : s.Substring( i );
      }
    }
  }
}
