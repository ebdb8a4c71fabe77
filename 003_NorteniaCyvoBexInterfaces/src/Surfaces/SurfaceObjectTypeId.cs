/*
 * Value wrapper around a surface object type string. Equals, the == and != operators and
 * ComparerImpl's equality all compare the wrapped strings by exact, case-sensitive ordinal
 * equality, and the hash comes from that string. Each read of Comparer returns a new ComparerImpl.
 */
using System;
using System.Collections.Generic;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public struct SurfaceObjectTypeId : IEquatable<SurfaceObjectTypeId>
  {
    private readonly string m_value;

    public static IEqualityComparer<SurfaceObjectTypeId> Comparer
    {
      get { return new ComparerImpl(); }
    }

    public SurfaceObjectTypeId(string value)
    {
      m_value = value;
    }

    public override string ToString()
    {
      return m_value;
    }

    #region Comparison

    public bool Equals( SurfaceObjectTypeId other )
    {
      return Equals( other.m_value, m_value );
    }

    public override bool Equals( object obj )
    {
      if ( null == obj ) return false;
      // This exact type check rejects boxed values of any other type before the unboxing cast.
      if ( obj.GetType() != typeof ( SurfaceObjectTypeId ) ) return false;
      return Equals( ( SurfaceObjectTypeId ) obj );
    }

    public override int GetHashCode()
    {
      return m_value.GetHashCode();
    }

    public static bool operator ==( SurfaceObjectTypeId left, SurfaceObjectTypeId right )
    {
      return left.Equals( right );
    }

    public static bool operator !=( SurfaceObjectTypeId left, SurfaceObjectTypeId right )
    {
      return !left.Equals( right );
    }

    #endregion

    public class ComparerImpl : IEqualityComparer<SurfaceObjectTypeId>
    {
      public int Compare( SurfaceObjectTypeId x, SurfaceObjectTypeId y )
      {
        // Orders by ordinal comparison that ignores case, so "Token" and "token" compare as 0.
        return String.Compare(x.ToString(), y.ToString(), StringComparison.OrdinalIgnoreCase);
      }
      public bool Equals( SurfaceObjectTypeId x, SurfaceObjectTypeId y )
      {
        return Equals( x.m_value, y.m_value );
      }

      public int GetHashCode( SurfaceObjectTypeId obj )
      {
        return obj.m_value.GetHashCode();
      }
    }
  }
}
