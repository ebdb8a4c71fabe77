/*
 * Wraps a single value as a typed identifier with value-based equality. Equality and the operators
 * compare the wrapped values with object.Equals, and the hash is the wrapped value's hash. Two
 * identifiers of the same T with equal values therefore behave as the same dictionary key.
 */
using System;

namespace Nortenia.Commons.Value
{
  public class Identifier<T> : IEquatable<Identifier<T>>
  {
    private readonly T m_value;

    public Identifier( T value )
    {
      m_value = value;
    }

    public T Value
    {
      get { return m_value; }
    }

    public override string ToString()
    {
      return m_value.ToString();
    }

    public bool Equals( Identifier<T> other )
    {
      if ( ReferenceEquals( null, other ) ) return false;
      if ( ReferenceEquals( this, other ) ) return true;
      return Equals( other.m_value, m_value );
    }

    public override bool Equals( object obj )
    {
      if ( ReferenceEquals( null, obj ) ) return false;
      if ( ReferenceEquals( this, obj ) ) return true;
      // Requires an exact type match, so an identifier of a subclass or of another T never equals
      // this one.
      if ( obj.GetType() != typeof ( Identifier<T> ) ) return false;
      return Equals( (Identifier<T>) obj );
    }

    public override int GetHashCode()
    {
      return m_value.GetHashCode();
    }

    public static bool operator ==( Identifier<T> left, Identifier<T> right )
    {
      return Equals( left, right );
    }

    public static bool operator !=( Identifier<T> left, Identifier<T> right )
    {
      return !Equals( left, right );
    }
  }
}
