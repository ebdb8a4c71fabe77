using System;
using System.Collections.Generic;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Utility methods that help when dealing with dictionaries.
  /// </summary>
  public static class DictionaryUtility
  {
    /// <summary>
    /// Return true if the Dictionaries have the same set of keys.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    /// <param name="lhs">The left hand side.</param>
    /// <param name="rhs">The right hand side.</param>
    /// <returns><c>true</c> if the dictionaries have the same keys, <c>false</c> otherwise.</returns>
    public static bool SameKeys<TKey, TValue>( Dictionary<TKey, TValue> lhs, Dictionary<TKey, TValue> rhs )
    {
      // The comparison details are discarded.
      EqualityResult ignored;
      return SameKeys(lhs, rhs, out ignored);
    }

    /// <summary>
    /// Return true if the Dictionaries have the same set of keys.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    /// <param name="lhs">The left hand side.</param>
    /// <param name="rhs">The right hand side.</param>
    /// <param name="result">Holder for details of comparison if comparison fails.</param>
    /// <returns><c>true</c> if the dictionaries have the same keys, <c>false</c> otherwise.</returns>
    public static bool SameKeys<TKey, TValue>( Dictionary<TKey, TValue> lhs, Dictionary<TKey, TValue> rhs, out EqualityResult result )
    {
      // Keys are copied to arrays so they can be compared without regard to order; either
      // dictionary being null throws here.
      var hashKeys = new TKey[lhs.Keys.Count];
      lhs.Keys.CopyTo(hashKeys, 0);
      var myKeys = new TKey[rhs.Keys.Count];
      rhs.Keys.CopyTo(myKeys, 0);
      // Order is ignored because dictionary enumeration order is not defined.
      return ArrayUtility.EqualElements( hashKeys, myKeys, false, out result );
    }
  }
}
