/*
 * Pairs a value with a display name, and groups such pairs into a set with a default entry.
 * NamedValue is immutable and compares by both value and name. NamedValueSet copies the given
 * sequence into its own list, so later changes to the caller's collection do not reach it.
 */
using System;
using System.Collections.Generic;

namespace Nortenia.Commons.Value
{
  /// <summary>
  /// A named value.
  /// </summary>
  public sealed class NamedValue<T>
  {
    private readonly T m_value;
    private readonly string m_name;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="value">The value.</param>
    public NamedValue( string name, T value )
    {
      m_value = value;
      // A null name becomes empty, so Name, ToString and GetHashCode can rely on a non-null
      // string.
      m_name = name ?? string.Empty;
    }

    public override string ToString()
    {
      return string.Format( m_name );
    }

    public override bool Equals( object obj )
    {
      if ( ReferenceEquals( null, obj ) ) return false;
      if ( ReferenceEquals( this, obj ) ) return true;
      var other = obj as NamedValue<T>;
      if ( other == null ) return false;
      return Equals( m_value, other.m_value ) && string.Equals( m_name, other.m_name );
    }

    public override int GetHashCode()
    {
      // For example, a value hash of 5 and a name hash of 2 give 5 + 29 * 2 = 63. Unchecked lets
      // the sum wrap instead of throwing.
      unchecked
      {
        // ReSharper disable CompareNonConstrainedGenericWithNull
        return ( ( m_value != null ? m_value.GetHashCode() : 0 ) + 29 * m_name.GetHashCode() );
        // ReSharper restore CompareNonConstrainedGenericWithNull
      }
    }

    public T Value
    {
      get { return m_value; }
    }

    public string Name
    {
      get { return m_name; }
    }
  }

  public class NamedValueSet<T>
  {
    private readonly List<NamedValue<T>> m_values;
    private readonly NamedValue<T> m_defaultValue;

    public NamedValueSet( IEnumerable<NamedValue<T>> values, NamedValue<T> defaultValue )
    {
      // The default value is not checked for membership in this list.
      m_values = new List<NamedValue<T>>( values );
      m_defaultValue = defaultValue;
    }

    public IEnumerable<NamedValue<T>> Values
    {
      get { return m_values; }
    }

    public NamedValue<T> DefaultValue
    {
      get { return m_defaultValue; }
    }

  }
}
