namespace Nortenia.CyvoBex.Messaging
{
  using System;
  using Nortenia.Commons.EventHandling;
  using Nortenia.Commons.Util;
  using Nortenia.CyvoBex.Domain;

  /// <summary>
  /// Tracks the connection, presence, mood and lifecycle stage of a participant.
  /// </summary>
  public class ParticipantStatus
  {
    #region Types and Enums
    public enum LifecycleStageEnum
    {
      Unknown,
      JustJoined,
      Initializing,
      Ready,
      Left,
      Vanished,
      ErrorState,
      Down,
      Idle,
      Minimized,
      Unavailable
    }

    public enum MoodEnum
    {
      Unknown,
      Normal,
      Confused,
      Amused,
      Intrigued,
      Excited,
      Tired,
      Bored,
      Angry
    }

    public enum PresenceEnum
    {
      Unknown,
      Idle,
      Active,
      NotPresent
    }
    #endregion

    #region Member variables
    private readonly string m_participantId;
    private MoodEnum m_mood = MoodEnum.Unknown;
    private PresenceEnum m_presence = PresenceEnum.Unknown;
    private LifecycleStageEnum m_lifecycleStage = LifecycleStageEnum.Unknown;

    private int m_pingCount;
    private bool m_isConnected;
    private Participant m_participant;
    /// <summary>
    /// Set by property setters only when a value actually changes, so StatusChanged fires at most
    /// once per batch of changes and not at all when nothing changed.
    /// </summary>
    private bool m_hasUnfiredChanges = false;
    #endregion

    public event EventHandler StatusChanged;
    public event EventHandler NameChanged;
    public event EventHandler RoleChanged;

    #region Properties
    public DateTime AddedTime { get; private set; }
    public DateTime InitializingTime { get; private set; }
    public DateTime InitializedTime { get; private set; }
    public DateTime LastPing { get; private set; }
    public DateTime LastActionMessage { get; private set; }
    public DateTime JoinedTime { get; private set; }
    public DateTime LeftTime { get; private set; }
    public DateTime LastDataMessage { get; private set; }
    #endregion

    public ParticipantStatus( string participantId )
    {
      m_participantId = participantId;
      // Records the time the status was created; HasReceivedPing compares pings against it.
      AddedTime = TimeProvider.Now;
    }

    public ParticipantStatus( Participant participant )
      : this( participant.Id )
    {
      Participant = participant;
    }

    public ParticipantStatus( Participant participant, ParticipantState initialState )
      : this( participant )
    {
      // Fields are set directly so the initial state does not raise StatusChanged.
      m_isConnected = initialState.IsConnected;
      m_lifecycleStage = initialState.LifecycleStage;
      m_mood = initialState.Mood;
      m_presence = initialState.Presence;
    }

    #region Overrides
    public override string ToString()
    {
      return string.Format( "{0}|{1}: IsConnnected={2}, Presence={3}, LifecycleStage={4}.", m_participantId, ParticipantName, m_isConnected, m_presence, m_lifecycleStage );
    }
    #endregion

    protected void FireStatusChanged()
    {
      // Cleared before firing so a handler that triggers another report does not fire the same
      // change twice.
      if( m_hasUnfiredChanges )
      {
        m_hasUnfiredChanges = false;
        EventUtility.FireEvent( StatusChanged, this, EventArgs.Empty );
      }
    }

    #region Properties
    /// <summary>
    /// Is the participant connected? In most applications this value will be false if the participant is using a http check polling client.
    /// Ping support will still be used so pings will still be used to determine presence.
    /// Also note that if the server restarts then all participants will become disconnected. This includes the server, http polling
    /// clients and real connected clients.
    /// </summary>
    public bool IsConnected
    {
      get
      {
        return m_isConnected;
      }
      protected set
      {
        if (m_isConnected == value) return;
        
        m_isConnected = value;
        m_hasUnfiredChanges = true;
      }
    }

    /// <summary>
    /// Indicates if we have received any ping from this participant.
    /// </summary>
    public bool HasReceivedPing
    {
      get
      {
        // True only once a ping has been recorded later than the time this status was added.
        return AddedTime.IsBefore( LastPing );
      }
    }

    public MoodEnum Mood
    {
      get
      {
        return m_mood;
      }
      private set
      {
        if (m_mood == value) return;
        
        m_mood = value;
        m_hasUnfiredChanges = true;
      }
    }

    public PresenceEnum Presence
    {
      get
      {
        return m_presence;
      }
      private set
      {
        if (m_presence == value) return;
        
        m_presence = value;
        m_hasUnfiredChanges = true;
      }
    }

    public LifecycleStageEnum LifecycleStage
    {
      get
      {
        return m_lifecycleStage;
      }
      private set
      {
        if (m_lifecycleStage == value) return;
        
        m_lifecycleStage = value;
        m_hasUnfiredChanges = true;
      }
    }

    public string ParticipantId
    {
      get
      {
        return m_participantId;
      }
    }

    public string ParticipantName
    {
      get
      {
        return ( Participant == null ) ? string.Empty : Participant.Name;
      }
    }

    public ParticipantRole ParticipantRole
    {
      get
      {
        return ( Participant == null ) ? ParticipantRole.Unknown : Participant.Role;
      }
    }

    public int PingCount
    {
      get
      {
        return m_pingCount;
      }
    }

    public bool HasParticipant
    {
      get
      {
        return Participant != null;
      }
    }

    internal Participant Participant
    {
      get
      {
        return m_participant;
      }
      set
      {
        m_participant = value;
        // Both events fire on every assignment, even if the same participant is set again.
        EventUtility.FireEvent( NameChanged, this, EventArgs.Empty );
        // We only change stuff that the Server App is concerned with any way. If others change we will catch on next refresh.
        EventUtility.FireEvent( RoleChanged, this, EventArgs.Empty );

        // Handlers are added on each assignment and never removed, so assigning a participant more
        // than once leaves earlier handlers attached.
        m_participant.NameChanged += ( e, i ) => EventUtility.FireEvent( NameChanged, this, EventArgs.Empty );
        m_participant.RoleChanged += ( e, i ) => EventUtility.FireEvent( RoleChanged, this, EventArgs.Empty );

      }
    }
    #endregion
    public void ReportPing( ParticipantState state )
    {
      // Fields change under the lock, but the event fires after it is released so handlers do not
      // run while holding it.
      lock( this )
      {
        LastPing = TimeProvider.Now;

        // The reported connection, presence, stage and mood all replace the current values.
        IsConnected = state.IsConnected;

        Presence = state.Presence;
        LifecycleStage = state.LifecycleStage;
        Mood = state.Mood;

        m_pingCount++;
      }

      FireStatusChanged();
    }

    public void ReportLoadingSession()
    {
      lock( this )
      {
        // do not set LastPing !! Pings are controlled mostly by the client, not the server.
        InitializingTime = TimeProvider.Now;

        IsConnected = true; // The server told the participant it is connected using the web server.
        LifecycleStage = LifecycleStageEnum.Initializing;
        Presence = PresenceEnum.Active;
      }

      FireStatusChanged();
    }

    public void ReportLoadedSession()
    {
      lock( this )
      {
        // do not set LastPing !! Pings are controlled mostly by the client, not the server.
        InitializedTime = TimeProvider.Now;

        IsConnected = true; // The server told the participant it is connected using the web server.
        LifecycleStage = LifecycleStageEnum.Ready;
        Presence = PresenceEnum.Active;
      }

      FireStatusChanged();
    }

    public void Evaluate( TimeSpan maxTimeBetweenPings, TimeSpan timeBeforeIdle )
    {
      lock( this )
      {
        // Recent action messages count as active presence; otherwise recent pings count as idle.
        if( LastActionMessage.IsWithin( timeBeforeIdle ) )
        {
          IsConnected = true; // Actions messages can only be sent if connected with Participant's WCF client.
          Presence = PresenceEnum.Active;
        }
        else if( LastPing.IsWithin( maxTimeBetweenPings ) )
        {
          IsConnected = true; // Pings can only be sent if connected with Participant's WCF client.
          Presence = PresenceEnum.Idle;
        }
        else if( JoinedTime.IsWithin( maxTimeBetweenPings ) || InitializedTime.IsWithin( maxTimeBetweenPings ) )
        {
          // Participant has just joined or loaded the session and its first ping is not yet due,
          // so the state is left unchanged.
        }
        else
        {
          // No recent action, ping or join: the participant is marked absent and disconnected.
          Presence = PresenceEnum.NotPresent;
          IsConnected = false;

          // Participants who left or errored keep that stage, so they are never reported as
          // vanished.
          if( LifecycleStageEnum.Left == LifecycleStage || LifecycleStageEnum.ErrorState == LifecycleStage )
          {
            // We don't know if the client is connected, but do not propogate vanish message. 
          }
          else
          {
            LifecycleStage = LifecycleStageEnum.Vanished;
          }
        }
      }

      FireStatusChanged();
    }

    public void ReportActionMessage()
    {
      lock( this )
      {
        LastActionMessage = TimeProvider.Now;
        IsConnected = true;
        Presence = PresenceEnum.Active;
      }

      FireStatusChanged();
    }

    public void ReportJoined()
    {
      lock( this )
      {
        // Resets mood and marks the join time that Evaluate uses as a grace period before the
        // first ping.
        LifecycleStage = LifecycleStageEnum.JustJoined;
        IsConnected = true;
        Presence = PresenceEnum.Active;
        JoinedTime = TimeProvider.Now;
        Mood = MoodEnum.Unknown;
      }

      FireStatusChanged();
    }

    public void ReportLeft()
    {
      lock( this )
      {
        LifecycleStage = LifecycleStageEnum.Left;
        IsConnected = false;
        Presence = PresenceEnum.NotPresent;
        Mood = MoodEnum.Unknown;
        LeftTime = TimeProvider.Now;
      }

      FireStatusChanged();
    }

    public void ReportDataMessage()
    {
      lock( this )
      {
        LastDataMessage = TimeProvider.Now;
        // A data message proves connection but does not change presence.
        IsConnected = true;
      }

      FireStatusChanged();
    }
  }
}
