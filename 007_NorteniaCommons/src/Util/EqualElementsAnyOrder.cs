using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// A strategy pattern that tests that the elements in two non-null collections
  /// are the same regardless of order of iteration.
  /// </summary>
  public class EqualElementsAnyOrder : EqualsStrategy
  {
  /// <summary>
    /// A utility method that is used to compare if two collections contain the same items.
    /// </summary>
    /// <param name="l1">The collection 1.</param>
    /// <param name="l2">The collection 2.</param>
    /// <param name="result">The results of the comparison.</param>
    /// <returns>
    ///   <c>true</c> if the collections contain the same items.
    /// </returns>
    public static bool AreEqual( ICollection l1, ICollection l2, out EqualityResult result )
    {
      // Null collections are handled by the base AreEqual before doEquals is reached.
      IEqualsStrategy comp = new EqualElementsAnyOrder();
      result = comp.AreEqual(l1, l2);
      return result.IsEqual;
    }

    /// <summary>
    /// A utility method that is used to compare if two collections contain the same items.
    /// </summary>
    /// <param name="l1">The collection 1.</param>
    /// <param name="l2">The collection 2.</param>
    /// <returns>
    ///   <c>true</c> if the collections contain the same items.
    /// </returns>
    public static bool AreEqual( ICollection l1, ICollection l2 )
    {
      EqualityResult ignored;
      return AreEqual( l1, l2, out ignored );
    }

    protected override EqualityResult doEquals(object obj1, object obj2)
    {
      // Arguments that are not ICollection throw InvalidCastException.
      var l1 = (ICollection) obj1;
      var l2 = (ICollection)obj2;

      // Equal counts plus every lhs element finding an unused match means the two collections are
      // equal as multisets.
      if(l1.Count != l2.Count)
        return falseBecause("unequal counts: (" + l1.Count + "), (" + l2.Count + ")");

      // Indexes of rhs elements already matched, so duplicates must appear equally often; for
      // example, [a, a] does not equal [a, b].
      var seenIndices = new List<int>(l1.Count);
      int counter = 0;
      foreach (object obj in l1)
      {
        int index = 0;
        bool found = false;
        foreach (object candidate in l2)
        {
          // This is an O(n²) scan, and the Contains call adds another linear cost for each check.
          if( ! seenIndices.Contains(index) && safeEquals( obj, candidate ) )
          {
            seenIndices.Add( index );
            found = true;
            break;
          }
          index++;
        }
        if (!found)
        {
          // counter is the index in lhs of the element that had no match.
          return falseBecause("elements differ at index " + counter + ": " + obj + " is in lhs collection, but not in rhs collection");
        }
        counter ++;
      }
      return trueResult();
    }

    private bool safeEquals( object lhs, object rhs )
    {
      // A null element matches only another null, so two collections that both hold a null can
      // compare as equal.
      if( null == lhs ) return null == rhs;
      else if( null == rhs ) return false;
      else return lhs.Equals( rhs );
    }
  }
}
