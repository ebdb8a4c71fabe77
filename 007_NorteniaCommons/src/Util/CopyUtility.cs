/*
 * Copies ICopyable objects through their own Copy method. A single null gives null, while the list
 * overload calls Copy on each element directly, so every element must be non-null.
 */
using System.Collections.Generic;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.Util
{
  public static class CopyUtility
  {
    public static T Copy<T>( T t )
      where T : class,ICopyable<T>
    {
      if ( null == (object) t )
        return null;
      return t.Copy();
    }

    public static List<T> Copy<T>( List<T> source )
      where T : class,ICopyable<T>
    {
      var result = new List<T>( source.Count );
      foreach ( var element in source )
      {
        result.Add( element.Copy() );
      }
      return result;
    }
  }
}
