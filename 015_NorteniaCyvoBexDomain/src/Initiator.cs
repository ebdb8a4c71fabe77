/*
 * Records who started an action: a participant id, whether it came from this machine, and whether
 * events should fire for it. Local and Silent are each created once, lazily and under s_initLock,
 * from the local user's identity, and differ only in DoFireEvents. Remote builds a new instance on
 * each call. LocalUserProfile.Current must hold an initialized profile before Local or Silent is
 * first read.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;

namespace Nortenia.CyvoBex.Domain
{
  [Serializable]
  public sealed class Initiator
  {
    private readonly string m_participantId;
    private readonly bool m_initiatedLocally;
    private readonly bool m_doFireEvents;

    private static readonly object s_initLock = new object();
    private static Initiator s_local;

    private Initiator( String participantId, bool initiatedLocally, bool doFireEvents )
    {
      m_participantId = participantId;
      m_initiatedLocally = initiatedLocally;
      m_doFireEvents = doFireEvents;
    }

    public static Initiator Local
    {
      get
      {
        lock ( s_initLock )
        {
          if ( null == s_local )
          {
            s_local = new Initiator( LocalParticipant.Id, true, true );
          }
          return s_local;
        }
      }
    }

    /// <summary>
    /// This getter takes no lock itself; its check-then-set is guarded because its only callers
    /// hold s_initLock. Once cached, the identity is kept even if LocalUserProfile.Current is later
    /// replaced or renamed.
    /// </summary>
    private static Identity<String> LocalParticipant
    {
      get
      {
        if ( null == s_localParticipantIdentity )
        {
          LocalUserProfile localProfile = LocalUserProfile.Current;
          if ( localProfile == null || !localProfile.IsInitialized )
          {
            // Current never returns null; a profile that was never set is a placeholder that
            // reports IsInitialized false.
            throw new InvalidStateException( "LocalUserProfile must be initialized before Initiator is used." );
          }
          s_localParticipantIdentity = new Identity<String>( localProfile.UserId, localProfile.ScreenName );
        }
        return s_localParticipantIdentity;
      }
    }

    private static Identity<String> s_localParticipantIdentity;

    public static Initiator Remote( String participantId )
    {
      // Remote initiators are not cached; each call yields a distinct instance.
      return new Initiator( participantId, false, true );
    }

    public static Initiator Silent
    {
      get
      {
        lock ( s_initLock )
        {
          if ( null == s_silent )
          {
            s_silent = new Initiator( Initiator.LocalParticipant.Id, true, false );
          }
          return s_silent;
        }
      }
    }

    private static Initiator s_silent;

    public string ParticipantId
    {
      get
      {
        return m_participantId;
      }
    }

    public bool InitiatedLocally
    {
      get
      {
        return m_initiatedLocally;
      }
    }

    public bool DoFireEvents
    {
      get
      {
        return m_doFireEvents;
      }
    }
  }
}
