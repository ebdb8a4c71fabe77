/*
 * Holds an invitation code and an optional password with value equality. The constructor rejects a
 * null, empty or whitespace code with ArgumentException and stores a blank password as null.
 * Equality and hashing both use the code and the password, so every blank password is treated
 * alike.
 */
using System;
namespace Nortenia.MessagingInterfaces
{
  [Serializable]
  public class Invitation
  {
    private readonly string m_invitationCode;
    private readonly string m_password;
    public Invitation( string invitationCode, string password )
    {
      if( string.IsNullOrWhiteSpace( invitationCode ) )
      {
        throw new ArgumentException( "Invitation must have invitation code.", "invitationCode" );
      }
      m_invitationCode = invitationCode;
      // Example: passwords null, "" and "  " all become null, so Invitation("x", "") equals
      // Invitation("x", null) and both have the same hash.
      m_password = string.IsNullOrWhiteSpace( password ) ? null : password;
    }

    public string InvitationCode
    {
      get { return m_invitationCode; }
    }

    public string Password
    {
      get { return m_password; }
    }

    public bool Equals( Invitation other )
    {
      if( other == null )
      {
        return false;
      }
      else if( ReferenceEquals( this, other ) )
      {
        return true;
      }
      else
      {
        return Equals( other.m_invitationCode, m_invitationCode ) && Equals( other.m_password, m_password );
      }
    }

    public override bool Equals( object obj )
    {
      if( ReferenceEquals( null, obj ) )
      {
        return false;
      }
      else if( ReferenceEquals( this, obj ) )
      {
        return true;
      }
      else
      {
        // A non-Invitation argument becomes null through as, and the typed overload then returns
        // false.
        return Equals( obj as Invitation );
      }
    }

    public override int GetHashCode()
    {
      int result = 0;
      result = ( result * 397 ) ^ m_invitationCode.GetHashCode();
      result = ( result * 397 ) ^ ( null != m_password ? m_password.GetHashCode() : 0 );
      return result;
    }
  }
}
