/*
 * Reads a property value by dotted path using reflection, resolving each parent segment
 * recursively: "A.B.C" reads A.B first, then C on that result.
 */
using System;
using System.Reflection;

namespace Nortenia.Commons.Util
{
  public static class ObjectPathExtensions
  {
    public static object GetValue( this object o, string path )
    {
      // A blank path, a null object anywhere on the path, or an unknown property name all yield
      // null.
      if ( string.IsNullOrWhiteSpace( path ) ) return null;
      int idx = path.LastIndexOf( '.' );
      if ( idx > 0 )
      {
        var parentPath = path.Substring( 0, idx );
        path = path.Substring( idx + 1 );
        o = o.GetValue( parentPath );
      }

      if ( null == o ) return null;
      var propertyInfo = o.GetType().GetProperty( path );
      if ( null == propertyInfo ) return null;
      return propertyInfo.GetValue( o, null );
    }

    public static object GetTargetObject( this object o, string path )
    {
      int idx = path.LastIndexOf( '.' );
      if ( idx > 0 )
      {
        var parentPath = path.Substring( 0, idx );
        path = path.Substring( idx + 1 );
        o = o.GetValue( parentPath );
      }

      if ( null == o ) return null;
      // An unknown final property leaves propertyInfo null, and the next line then throws.
      var propertyInfo = o.GetType().GetProperty( path );
      var target = propertyInfo.GetValue( o, null );
      return target;
    }
  }
}
