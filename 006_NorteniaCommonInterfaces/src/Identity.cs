/*
 * Pairs an ID with a display name. Matches compares IDs only. Equals, == and GetHashCode use both
 * the ID and the name, and Equals(Identity<T>) also requires the same runtime type.
 */
using System;

namespace Nortenia.CommonInterfaces
{
  /// <typeparam name="T">Type of ID, typically string.</typeparam>
  public class Identity<T>
    : IEquatable<Identity<T>>,
      ICopyable<Identity<T>>
  {
    private readonly T m_id;
    private string m_name;

    public Identity(T id, string name)
    {
      m_id = id;
      m_name = name;
    }

    public static bool Matches(Identity<T> lhs, Identity<T> rhs)
    {
      if (ReferenceEquals(lhs, rhs)) return true;
      if (ReferenceEquals(lhs, null)) return false;
      if (ReferenceEquals(rhs, null)) return false;
      return Equals(lhs.Id, rhs.Id);
    }

    public bool Equals(Identity<T> other)
    {
      if (ReferenceEquals(null, other)) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equals(object) accepts any subclass, but this check then fails when the runtime types
      // differ. A base and a derived instance with equal ID and name are therefore unequal.
      if (!Equals(GetType(), other.GetType())) return false;
      return Equals(other.m_id, m_id) && Equals(other.m_name, m_name);
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj)) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (!typeof(Identity<T>).IsAssignableFrom(obj.GetType())) return false;
      return Equals((Identity<T>)obj);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // A default ID, such as a null string, hashes as 0 rather than throwing.
        return ((Equals(m_id, default(T)) ? 0 : m_id.GetHashCode()) * 397) ^ (m_name != null ? m_name.GetHashCode() : 0);
      }
    }

    #region Operators

    public static bool operator ==(Identity<T> left, Identity<T> right)
    {
      return Equals(left, right);
    }

    public static bool operator !=(Identity<T> left, Identity<T> right)
    {
      return !Equals(left, right);
    }

    #endregion

    #region Implementation of ICopyable<Identity<T>>

    public Identity<T> Copy()
    {
      // The ID is passed on as is, not cloned.
      return new Identity<T>(Id, Name);
    }

    #endregion

    public override string ToString()
    {
      return string.Format("{0} ({1})", m_name, m_id);
    }

    public T Id
    {
      get { return m_id; }
    }

    public string Name
    {
      get { return m_name; }
      // Derived classes can rename; since the name feeds GetHashCode, renaming an instance already
      // used as a hash key changes its hash.
      protected set { m_name = value; }
    }
  }
}
