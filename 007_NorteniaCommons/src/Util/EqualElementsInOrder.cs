using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// A strategy pattern that tests that the elements in two non-null collections are
  /// the same when iterated in the same order.
  /// </summary>
  public class EqualElementsInOrder : EqualsStrategy
  {
    /// <summary>
    /// A utility method that is used to compare if two collections contain the same items.
    /// Equality is determined by straightforward matching of elements; that is, element
    /// N of l1 is compared to element N of l2.
    /// </summary>
    /// <param name="l1">The IList 1.</param>
    /// <param name="l2">The IList 2.</param>
    /// <param name="result">The results of the comparison.</param>
    /// <returns>
    ///   <c>true</c> if the collections contain the same items.
    /// </returns>
    public static bool AreEqual(IList l1, IList l2, out EqualityResult result)
    {
      // Object.Equals treats two nulls as equal elements.
      return AreEqual(l1, l2, Object.Equals, out result);
    }

    /// <summary>
    /// A utility method that is used to compare if two collections contain the same items.
    /// Comparison of the individual items is provided by areEqual, and the order of the
    /// collections is guaranteed.
    /// </summary>
    /// <param name="l1">The IList 1.</param>
    /// <param name="l2">The IList 2.</param>
    /// <param name="areEqual">A functor to compare the elements of the collections.</param>
    /// <param name="result">The results of the comparison.</param>
    /// <returns>
    ///   <c>true</c> if the collections contain the same items.
    /// </returns>
    public static bool AreEqual(IList l1, IList l2, Func<object, object, bool> areEqual, out EqualityResult result)
    {
      var comp = new EqualElementsInOrder();
      // When either list or the comparer is null, the base null rules apply; a null comparer with
      // two non-null lists then falls back to Object.Equals.
      result = null == l1 || null == l2 || null == areEqual ? ((IEqualsStrategy)comp).AreEqual(l1, l2) : comp.doEquals(l1, l2, areEqual);
      return result.IsEqual;
    }

    /// <summary>
    /// A utility method that is used to compare if two collections contain the same items.
    /// Equality is determined by straightforward matching of elements; that is, element
    /// N of l1 is compared to element N of l2.
    /// </summary>
    /// <param name="l1">The IList 1.</param>
    /// <param name="l2">The IList 2.</param>
    /// <returns>
    ///   <c>true</c> if the collections contain the same items.
    /// </returns>
    public static bool AreEqual(IList l1, IList l2)
    {
      return AreEqual(l1, l2, Object.Equals);
    }

    /// <summary>
    /// A utility method that is used to compare if two collections contain the same items.
    /// Comparison of the individual items is provided by areEqual, and the order of the
    /// collections is guaranteed.
    /// </summary>
    /// <param name="l1">The IList 1.</param>
    /// <param name="l2">The IList 2.</param>
    /// <param name="areEqual">A functor to compare the elements of the collections.</param>
    /// <returns>
    ///   <c>true</c> if the collections contain the same items.
    /// </returns>
    public static bool AreEqual(IList l1, IList l2, Func<object, object, bool> areEqual)
    {
      EqualityResult ignored;
      return AreEqual(l1, l2, areEqual, out ignored);
    }

    protected override EqualityResult doEquals( object obj1, object obj2 )
    {
      return doEquals(obj1, obj2, Object.Equals);
    }

    /// <summary>
    /// An implementation of <see cref="EqualsStrategy.doEquals"/>.
    /// Do the actual equality testing; both objects are guaranteed to be non-null.
    /// </summary>
    /// <param name="obj1">The left hand side.</param>
    /// <param name="obj2">The right hand side.</param>
    /// <param name="areEqual">Comparator to compare the elements of the collections.</param>
    /// <returns><c>true</c> if they're equal; <c>false</c> if they aren't.</returns>
    protected EqualityResult doEquals(object obj1, object obj2, Func<object, object, bool> areEqual)
    {
      var l1 = (ICollection)obj1;
      var l2 = (ICollection)obj2;

      // Equal counts ensure both enumerators run out together.
      if (l1.Count != l2.Count)
        return falseBecause("unequal counts: (" + l1.Count + "), (" + l2.Count + ")");

      var iter1 = l1.GetEnumerator();
      var iter2 = l2.GetEnumerator();
      int counter = 0;
      while (iter1.MoveNext() && iter2.MoveNext())
      {
        if (!areEqual(iter1.Current, iter2.Current))
        {
          // counter is the zero-based position of the first mismatch.
          return falseBecause("elements differ at index " + counter + ": " + iter1.Current + " does not match " + iter2.Current);
        }
        counter++;
      }
      return trueResult();
    }
  }
}
