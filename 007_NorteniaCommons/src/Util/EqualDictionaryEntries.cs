using System;
using System.Collections;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Strategy pattern testing equality of dictionaries by testing that the entries in the
  /// two dictionaries are the same.
  /// </summary>
  public class EqualDictionaryEntries: EqualsStrategy
  {
    /// <summary>
    /// A utility method that is used to compare if two dictionaries contain the same items.
    /// </summary>
    /// <param name="d1">The dictionary 1.</param>
    /// <param name="d2">The dictionary 2.</param>
    /// <param name="result">The results of the comparison.</param>
    /// <returns>
    ///   <c>true</c> if the dictionaries contain the same items.
    /// </returns>
    public static bool AreEqual(IDictionary d1, IDictionary d2, out EqualityResult result)
    {
      IEqualsStrategy comp = new EqualDictionaryEntries();
      result = comp.AreEqual(d1, d2);
      return result.IsEqual;
    }

    /// <summary>
    /// A utility method that is used to compare if two dictionaries contain the same items.
    /// </summary>
    /// <param name="d1">The dictionary 1.</param>
    /// <param name="d2">The dictionary 2.</param>
    /// <returns>
    ///   <c>true</c> if the dictionaries contain the same items.
    /// </returns>
    static public bool AreEqual( IDictionary d1, IDictionary d2 )
    {
      EqualityResult ignored;
      return AreEqual(d1, d2, out ignored);
    }

    protected override EqualityResult doEquals( object lhs, object rhs )
    {
      var leftDict = (IDictionary)lhs;
      var rightDict = (IDictionary)rhs;

      EqualityResult results;
      // The keys must match first, so the value lookups below never miss.
      if (!EqualElementsAnyOrder.AreEqual(leftDict.Keys, rightDict.Keys, out results))
      {
        return results;
      }

      // For example, {1: "a"} and {1: "b"} fail here with the reason: Entries differ at key, "1".
      foreach (object key in rightDict.Keys)
      {
        object leftVal = leftDict[key];
        object rightVal = rightDict[key];
        // The static Object.Equals treats two null values as equal.
        if (!Object.Equals(leftVal, rightVal))
        {
          return new EqualityResult(false, "Entries differ at key, \"" + key + "\"");
        }
      }
      return EqualityResult.True;
    }
  }
}
