using System;
using System.Collections.Generic;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.Util
{
  public static class CollectionUtility
  {    
    public static bool IsEmptyOrNull<T>( ICollection<T> coll )
    {
      return null == coll || coll.Count == 0;
    }
    
    public static bool HasItems<T>( this ICollection<T> coll )
    {
      return !IsEmptyOrNull( coll );
    }
    
    /// <summary>
    /// Copy a list performing a deep copy.
    /// </summary>
    public static List<T> CopyList<T>( IEnumerable<T> original, CopyMethod<T> copyMethod )
    {
      // A null source yields null rather than an empty list, so callers can tell the two apart.
      if ( null == original )
        return null;
      
      List<T> copy = new List<T>();
      foreach ( T originalItem in original )
      {
        copy.Add( copyMethod( originalItem ) );
      }
      return copy;
    }
    
    public static List<string> CopyList( IEnumerable<string> original )
    {      
      // Strings are immutable, so returning each item as is gives an independent list.
      return CopyList( original, delegate( string item ) 
                                 {
                                   return item;
                                 });
    }
    
    /// <summary>
    /// The items' own Copy makes the copy, so the depth depends on each type's Copy.
    /// </summary>
    public static List<T> CopyList<T>( IEnumerable<T> original ) where T : ICopyable<T>
    {      
      return CopyList( original, item => item.Copy() );
    }
    
    public delegate T CopyMethod<T>( T original );
    
    public static Dictionary<TKey, TValue> CopyDictionary<TKey, TValue>( Dictionary<TKey,TValue> original ) where TValue : ICopyable<TValue>
    {
      if ( null == original )
        return null;
      
      // Sized up front to the source count so the copy never has to grow.
      Dictionary<TKey, TValue> copy = new Dictionary<TKey, TValue>( original.Count );
      foreach ( KeyValuePair<TKey, TValue> pair in original )
      {
        // Keys are reused as they are; only the values are copied.
        copy[ pair.Key ] = pair.Value.Copy();
      }
      
      return copy;
    }
    
    /// <summary>
    /// Adds a new TValue under a missing key, so the dictionary grows as a side effect of the
    /// lookup.
    /// </summary>
    public static TValue FetchOrCreateValue<TKey, TValue>( Dictionary<TKey,TValue> dictionary, TKey key ) where TValue : new()
    {
      if( dictionary.ContainsKey( key ) )
      {
        return dictionary[ key ];
      }
      else
      {
        var val = new TValue();
        dictionary[ key ] = val;
        return val;
      }
    }
    
    /// <summary>
    /// The constraint lets every source item be stored as TargetT without a cast; the array length
    /// comes from Count taken before the loop.
    /// </summary>
    public static TargetT[] ToArray<TargetT, SourceT>( ICollection<SourceT> sourceList ) where SourceT : TargetT
    {
      var array = new TargetT[ sourceList.Count ];
      int i = 0;      
      foreach( var childItem in sourceList )
      {
        array[ i++ ] = childItem;
      }
      return array;
    }
    
    /// <summary>
    /// Compare two sequences of items and return if they are the same.
    /// </summary>
    public static bool AreEqual<T>( IEnumerable<T> lhs, IEnumerable<T> rhs )
    {
      return AreEqual( lhs, rhs, ( x, y ) => Equals( x, y ) );
    }
    
    /// <summary>
    /// Compare two sequences of items with use of an equals function and return if they are the same.
    /// </summary>
    public static bool AreEqual<T>( IEnumerable<T> lhs, IEnumerable<T> rhs, Func<T,T,bool> equals )
    {
      // Both null so same
      if ( null == lhs && null == rhs ) return true;
      // On other is null so not the same
      else if ( null == lhs ) return false;
      // On other is null so not the same
      else if ( null == rhs ) return false;
      else
      {
        IEnumerator<T> lhsIterator = lhs.GetEnumerator();
        IEnumerator<T> rhsIterator = rhs.GetEnumerator();
        // Only lhs drives the loop, so rhs is checked for extra items left once it ends.
        while( lhsIterator.MoveNext() )
        {
          // lhs sequence is longer so not same
          if ( ! rhsIterator.MoveNext() ) return false;
          // Some non-equal elements so not the same
          if ( ! equals( lhsIterator.Current, rhsIterator.Current ) ) return false;
        }
        // Same length and elements are equal
        return ! rhsIterator.MoveNext();
      }
    }
  }
}
