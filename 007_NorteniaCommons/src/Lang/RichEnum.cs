using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Lang
{
  /// <summary>
  /// This class helps simulate a Java enum by providing name() and values() mechanisms to efficiently
  /// implement an enumeration.
  /// </summary>
  /// <typeparam name="T">The type of the subclass that supports values() method and uses name()
  /// when printed.</typeparam>
  [Serializable]
  public abstract class RichEnum<T>
  {
    /// <summary>
    /// The cache is keyed by typeof(T) and shared by every closed generic RichEnum&lt;T&gt; type.
    /// </summary>
    private static readonly Dictionary<Type, T[]> m_values =
      new Dictionary<Type, T[]>();

    /// <summary>
    /// Gets or sets the enum values.
    /// </summary>
    /// <value>The enum values.</value>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1811:AvoidUncalledPrivateCode")]
    [NotNull]
    protected static T[] EnumValues
    {
      get
      {
        // The lock makes the lookup-then-fill sequence atomic, so concurrent first calls store a
        // single array.
        lock( m_values )
        {
          if( m_values.ContainsKey( typeof ( T ) ) )
          {
            return m_values[typeof ( T )];
          }

          // The first access reflects over T's static Values property and caches the result.
          T[] newValues = RetrieveValues( typeof ( T ) );
          m_values[typeof ( T )] = newValues;
          return newValues;
        }
      }
      // Subclasses can set the values directly, which skips the reflection lookup.
      set
      {
        lock( m_values )
        {
          m_values[typeof ( T )] = value;
        }
      }
    }

    private static T[] RetrieveValues( Type type )
    {
      MethodInfo getter = ReflectionUtility.RequirePropertyGetter( type, "Values" );
      object ret = getter.Invoke( null, null );
      // The result is null if Values does not return a T[]; TryParse would then fail when it
      // enumerates.
      return ret as T[];
    }

    /// <summary>
    /// Parse string and return enumeration
    /// that corresponds to the specified string.
    /// </summary>
    /// <param name="s">string to parse</param>
    /// <returns>Enumeration that corresponds to the string</returns>
    public static T Parse( string s )
    {
      T result;

      // Parsing is exact and case-sensitive against each value's ToString after trimming the
      // input.
      if ( TryParse( s, out result ) )
        return result;
      else
        throw new ArgumentException( string.Format( "\"{0}\" is not a valid value for type {1}.", s, typeof ( T ) ) );
    }

    /// <summary>
    /// Parse string and return enumeration
    /// that corresponds to the specified string or
    /// the specified defaultValue if none match.
    /// </summary>
    /// <param name="s">The s.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns></returns>
    public static T Parse( string s, T defaultValue )
    {
      T tmp;

      if ( TryParse( s, out tmp ) )
        return tmp;
      return defaultValue;
    }

    /// <summary>
    /// Try to parse string and return enumeration
    /// that corresponds to the specified string.
    /// </summary>
    /// <param name="str">string to parse</param>
    /// <param name="parsed">Output value</param>
    /// <returns>true if parsed successfully</returns>
    public static bool TryParse( string str, out T parsed )
    {
      // Both null input and no match leave parsed at default(T).
      parsed = default( T );

      if ( null == str )
        return false;

      string value = str.Trim();

      foreach ( T lvalue in EnumValues )
      {
        // The first value whose ToString matches wins, in the order of the values array.
        if ( lvalue.ToString().Equals( value ) )
        {
          parsed = lvalue;
          return true;
        }
      }

      return false;
    }
  }

  /// <summary>
  /// Helpers for standard .NET enums; unlike RichEnum, parsing here ignores case.
  /// </summary>
  public class EnumUtility
  {
    /// <summary>
    /// Attempt to parse value.
    /// True if value can be successfully parsed.
    /// </summary>
    public static bool Is<T>( string value, T enumValue )
    {
      T t;
      // A string that parses to the same value matches; for example, "red" and "RED" both match a
      // Red member.
      return TryParse( value, out t ) && Equals( t, enumValue );
    }

    public static T Parse<T>( string value )
    {
      // Enum.Parse ignores case and accepts numeric strings; it throws ArgumentException for an
      // unknown name.
      return (T)Enum.Parse( typeof ( T ), value, true );
    }


    /// <summary> Converts the string representation of the name or numeric value of
    /// one or more enumerated constants to an equivalent enumerated
    /// object. A parameter specifies whether the operation is
    /// case-insensitive. Overloaded.
    /// Note: Case-insensitive by default.
    /// </summary>
    /// <typeparam name="T">Enum type.</typeparam>
    /// <param name="value">A string containing the name or value to convert.</param>
    /// <param name="defaultValue">Default value to use if the enum cannot be parsed.</param>
    /// <returns>An enum of type T whose value is represented by value.</returns>
    public static T Parse<T>( string value, T defaultValue )
    {
      // TryParse ignores case and accepts numeric strings, so "red" matches a Red member.
      T parsed;
      if( string.IsNullOrWhiteSpace( value ) ) return defaultValue;
      else if( TryParse( value, out parsed ) )
      {
        return parsed;
      }
      else
        return defaultValue;
    }

    /// <summary>
    /// Converts the string representation of the name or numeric value of
    /// one or more enumerated constants to an equivalent enumerated
    /// object. A parameter specifies whether the operation is
    /// case-insensitive.
    /// </summary>
    /// <typeparam name="T">Any enum</typeparam>
    /// <param name="value">A value to convert to T.</param>
    /// <param name="t">An enum of type T whose value is represented by value; defaultValue if the type cannot be converted.</param>
    /// <returns>True if the type could be converted, otherwise false.</returns>
    public static bool TryParse<T>( string value, out T t )
    {
      // A whitespace-only value passes this check and is rejected by Parse inside the try.
      if( string.IsNullOrEmpty( value ) )
      {
        t = default( T );
        return false;
      }
      try
      {
        // A numeric string that is not a defined member still parses successfully.
        t = Parse<T>( value );
        return true;
      }
      catch( ArgumentException )
      {
        // Only ArgumentException is caught; an OverflowException from a numeric string still
        // propagates.
        t = default( T );
        return false;
      }
    }
  }
}
