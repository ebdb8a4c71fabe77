using System;

namespace Nortenia.Commons.Delegates
{
  public static class FindPredicates
  {
    /// <summary>
    /// Will return a predicate that returns true if passed object is the same reference
    /// as the one passed in when building the predicate.
    /// </summary>
    public static Predicate<T> SameAs<T>( T target )
    {
      // The predicate compares references only; the casts to object keep any overloaded == on T
      // from being used.
      return delegate( T other )
      {
        return ( object ) target == ( object ) other;
      };
    }

    /// <summary>
    ///  Will return a predicate that returns true if passed object is considered equal to the
    ///  one passed in when building the predicate. The comparison is done by passing the built object
    ///  as the first argument to Equals().
    /// </summary>
    public static Predicate<T> EqualTo<T>( T target )
    {
      return delegate( T other )
      {
        // This calls object.Equals: true when both are null, false when just one is, otherwise
        // target's own Equals override decides.
        return Equals( target, other );
      };
    }
  }
}
