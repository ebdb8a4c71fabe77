/*
 * Bundles what a participant needs to join a session: topic, optional parsed version, identity,
 * role name, host flag and optional invitation. Equality and hashing combine host flag, topic,
 * role name, identity and invitation. Version is left out, so two parameter sets that differ only
 * in version compare equal. The role name and the version can be changed after construction.
 */
using System;
using Nortenia.CommonInterfaces;
namespace Nortenia.MessagingInterfaces
{
  [Serializable]
  public class SessionParticipationParams
  {
    private readonly bool m_isHost;
    private readonly string m_topic;
    private string m_participantRoleName;
    private readonly Identity<string> m_participantIdentity;
    private readonly Invitation m_invitation;

    public SessionParticipationParams( string topic,
                                       string versionStr,
                                       Identity<string> participantIdentity,
                                       string participantRoleName,
                                       bool isHost,
                                       Invitation invitation )
    {
      m_topic = topic;
      Version version;
      // A string that Version.TryParse rejects, such as null or "abc", leaves Version null; "2.1"
      // becomes version 2.1.
      if( Version.TryParse( versionStr, out version ) )
      {
        Version = version;
      }
      m_isHost = isHost;
      m_participantIdentity = participantIdentity;
      m_participantRoleName = participantRoleName;
      m_invitation = invitation;
    }

    public string Topic
    {
      get { return m_topic; }
    }

    public Version Version { get; set; }

    public bool IsHost
    {
      get { return m_isHost; }
    }

    public Identity<string> ParticipantIdentity
    {
      get { return m_participantIdentity; }
    }

    public Invitation Invitation
    {
      get { return m_invitation; }
    }

    public string ParticipantRoleName
    {
      get { return m_participantRoleName; }
      // The role name feeds GetHashCode, so changing it while the object is a key in a hashed
      // collection leaves the object filed under its old hash.
      set { m_participantRoleName = value; }
    }

    #region Equality

    public bool Equals( SessionParticipationParams other )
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
        // Identity and invitation compare via object.Equals, which uses their own Equals
        // overrides, so invitations with blank or null passwords match.
        return other.m_isHost.Equals( m_isHost ) &&
               Equals( other.m_topic, m_topic ) &&
               Equals( other.m_participantRoleName, m_participantRoleName ) &&
               Equals( other.m_participantIdentity, m_participantIdentity ) &&
               Equals( other.m_invitation, m_invitation );
      }
    }

    public override bool Equals( object obj )
    {
      if( null == obj )
      {
        return false;
      }
      else if( ReferenceEquals( this, obj ) )
      {
        return true;
      }
      else if( obj.GetType() != typeof( SessionParticipationParams ) )
      {
        return false;
      }
      else
      {
        return Equals( (SessionParticipationParams)obj );
      }
    }

    public override int GetHashCode()
    {
      int result = m_isHost.GetHashCode();
      result = ( result * 397 ) ^ m_topic.GetHashCode();
      result = ( result * 397 ) ^ m_participantRoleName.GetHashCode();
      result = ( result * 397 ) ^ m_participantIdentity.GetHashCode();
      // A missing invitation contributes 0; multiplying by 397 before each xor makes the result
      // depend on field order.
      result = ( result * 397 ) ^ ( null != m_invitation ? m_invitation.GetHashCode() : 0 );
      return result;
    }

    #endregion
  }
}
