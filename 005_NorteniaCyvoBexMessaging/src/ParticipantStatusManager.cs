/*
 * Keeps one ParticipantStatus per participant id, fed by the messenger's reports and by
 * session-context join events, and raises Added or Changed events, storing a history snapshot each
 * time. A report that names an unknown id creates a status for it on demand. Adding a status or
 * receiving a report starts a background thread that re-evaluates every status at a configured
 * interval; each report also wakes that thread early. A timer logs all statuses every five
 * minutes. Lookups, creation and snapshots lock the dictionary, and the static Current holds the
 * instance used by the messenger and the ping worker.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CyvoBex.Config;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;

namespace Nortenia.CyvoBex.Messaging
{
  public class ParticipantStatusManager : IParticipantStatusManager
  {
    private static readonly LogHelper m_logger = new LogHelper("Nortenia.CyvoBex.Messaging.ParticipantStatusManager");

    /// <summary>
    /// An immutable record: all three values are set once in the constructor.
    /// </summary>
    public class StatusChange
    {
      private readonly DateTime m_dateTime;
      private readonly string m_property;
      private readonly string m_value;

      public StatusChange(DateTime dateTime, string property, string value)
      {
        m_dateTime = dateTime;
        m_property = property;
        m_value = value;
      }

      public DateTime DateTime
      {
        get { return m_dateTime; }
      }

      public string Property
      {
        get { return m_property; }
      }

      public string Value
      {
        get { return m_value; }
      }
    }

    /// <summary>
    /// Gives tests access to private evaluation and lookup. Its AddParticipantStatus writes the
    /// dictionary directly, so no history list or change handlers are attached.
    /// </summary>
    public class TestAccessor
    {
      private readonly ParticipantStatusManager m_instance;

      public TestAccessor( ParticipantStatusManager instance )
      {
        m_instance = instance;
      }

      public void EvaluateParticipantStatus()
      {
        m_instance.EvaluateParticipantStatus();
      }

      public ParticipantStatus FindParticipantStatus( Participant participant, bool doCreateIfNotExists = false )
      {
        return m_instance.FindParticipantStatus( participant.Id, doCreateIfNotExists );
      }

      public void AddParticipantStatus( ParticipantStatus participantStatus )
      {
        m_instance.m_participantStatuses[participantStatus.ParticipantId] = participantStatus;
      }
    }

    private readonly Dictionary<string, ParticipantStatus> m_participantStatuses = new Dictionary<string, ParticipantStatus>();
    private readonly Flag m_isEvaluating = new Flag(false);
    /// <summary>
    /// Each Set lets one wait return early. A Set made while the monitor is busy evaluating makes
    /// its next WaitOne return at once.
    /// </summary>
    private readonly AutoResetEvent m_timeToCheckStatuses = new AutoResetEvent(false);
    /// <summary>
    /// One list of state snapshots per id; the list is created in AddParticipantStatus and appended
    /// to on every Added or Changed event.
    /// </summary>
    private readonly Dictionary<string, List<ParticipantState>> m_history = new Dictionary<string, List<ParticipantState>>();
    private readonly ISessionContext m_sessionContext;
    private readonly IApplicationConfig m_appConfig;
    private Thread m_participantStatusMonitor;
    private Timer m_reportTimer;

    public event EventHandler<ObjectEventArgs<ParticipantStatus>> ParticipantStatusAdded;
    public event EventHandler<ObjectEventArgs<ParticipantStatus>> ParticipantStatusChanged;

    public static IParticipantStatusManager Current { get; set; }
    
    public ParticipantStatusManager( ISessionContext sessionContext, Participant localParticipant, IApplicationConfig appConfig )
    {
      // The local participant goes in first. If the context also lists it under the same id, the
      // later entry replaces it and its history list starts over. The constructor fires no events
      // and does not start the monitor.
      AddParticipantStatus( new ParticipantStatus( localParticipant ) );

      m_sessionContext = sessionContext;
      m_appConfig = appConfig;
      
      // All three context events share one handler, which creates a missing status or attaches the
      // Participant to a status known only by id.
      m_sessionContext.ParticipantJoined += m_sessionContext_ParticipantJoined;
      m_sessionContext.ParticipantRejoined += m_sessionContext_ParticipantJoined;
      m_sessionContext.ParticipantAdded += m_sessionContext_ParticipantJoined;

      foreach(var participant in sessionContext.Participants)
      {
        AddParticipantStatus( new ParticipantStatus( participant ) );
      }
    }

    public TestAccessor GetTestAccessor()
    {
      return new TestAccessor( this );
    }

    private void AssertMonitoringParticipantStatus()
    {
      // Starts a new monitor thread if there is none or it has ended; otherwise it only wakes the
      // running thread.
      if( m_participantStatusMonitor == null || !m_participantStatusMonitor.IsAlive )
      {
        // A background thread, so the endless monitor loop does not keep the process alive.
        m_participantStatusMonitor = new Thread( MonitorParticipantStatus ) { Name = "MonitorParticipantStatus", IsBackground = true };
        m_participantStatusMonitor.Start();
        
        // The first log comes five minutes after the monitor starts, then every five minutes on a
        // thread-pool thread.
        m_reportTimer = new Timer( LogStatus, null, TimeSpan.FromMinutes( 5 ), TimeSpan.FromMinutes( 5 ));
      }
      else
      {
        m_timeToCheckStatuses.Set();
      }
    }

    private void LogStatus(object state)
    {
      var first = true;

      var builder = new StringBuilder();
      // Braces are doubled because AppendFormat treats single braces as format items; the output
      // looks like "ParticipantStatus: {{participant: {id: a, name: b}, lifecycleStage: ...,
      // pingCount: 3, lastPing: ...}, {...}}".
      builder.AppendFormat( "ParticipantStatus: {{" );
      foreach( var status in ParticipantStatuses )
      {
        if( !first )
        {
          builder.Append( ", " );
        }

        builder.AppendFormat( "{{participant: {{id: {0}, name: {1}}}, lifecycleStage: {2}, pingCount: {3}, lastPing: {4}}}",
                            status.ParticipantId, status.ParticipantName, status.LifecycleStage,
                            status.PingCount, status.LastPing );

        first = false;
      }
      builder.AppendFormat( "}}" );

      m_logger.LogInfo( builder.ToString() );
    }

    private void MonitorParticipantStatus()
    {
      // The loop never exits, and an exception is logged without ending the thread.
      while( true )
      {
        try
        {
          // With a debugger attached and the flag already set, this pass skips evaluation but
          // still waits.
          if( Debugger.IsAttached && m_isEvaluating.IsTrue )
          {
          }
          else
          {
            using( AutoFlag.On( m_isEvaluating ) )
            {
              EvaluateParticipantStatus();
            }
          }

          // The interval is read on every pass, so a changed config value applies from the next
          // wait.
          var timeout = TimeSpan.FromSeconds( m_appConfig.MessagingConfig.ParticipantStatusEvaluationIntervalSeconds );
          m_timeToCheckStatuses.WaitOne( timeout );
        }
        catch( Exception e )
        {
          m_logger.LogError( "Error in MonitorParticipantStatus thread.", e );
        }
      }
    }

    private void EvaluateParticipantStatus()
    {
      // With PingIntervalSeconds of 10, a participant may go 20 seconds without a ping; with
      // MinutesBeforeIdle of 5, the idle threshold is 5 minutes.
      var maxPingInterval = TimeSpan.FromSeconds( m_appConfig.MessagingConfig.PingIntervalSeconds * 2 );
      var timeBeforeIdle = TimeSpan.FromMinutes( m_appConfig.MessagingConfig.MinutesBeforeIdle );
      List<ParticipantStatus> statuses;
      lock( m_participantStatuses )
      {
        // Copying under the lock lets Evaluate, and any StatusChanged events it raises, run
        // without holding the lock.
        statuses = new List<ParticipantStatus>( m_participantStatuses.Values );
      }
      foreach( var status in statuses )
      {
        status.Evaluate( maxPingInterval, timeBeforeIdle );
      }
    }

    public ParticipantStatus FindParticipantStatus( string participantId )
    {
      return FindParticipantStatus( participantId, false );
    }

    private ParticipantStatus FindParticipantStatus( string participantId, bool doCreateIfNotExists )
    {
      return FindParticipantStatus(participantId, doCreateIfNotExists, null);
    }
    
    private ParticipantStatus FindParticipantStatus( Participant participant, bool doCreateIfNotExists)
    {
      Debug.Assert( null != participant );
      return FindParticipantStatus( participant.Id, doCreateIfNotExists, participant );
    }

    /// <summary>
    /// A null or blank id gives null, which the report methods log as an unknown participant. A
    /// status known only by id gets its Participant attached when one is given, and that raises
    /// Changed. A new id gets a new status, which raises Added. Both events fire after the lock is
    /// released.
    /// </summary>
    private ParticipantStatus FindParticipantStatus( string participantId, bool doCreateIfNotExists, Participant participant )
    {
      if( string.IsNullOrWhiteSpace(participantId) )
      {
        return null;
      }
      
      var createdStatus = false;
      var statusChanged = false;
      ParticipantStatus status = null;
      lock (m_participantStatuses)
      {
        if( m_participantStatuses.ContainsKey( participantId ) )
        {
          status = m_participantStatuses[participantId];
          
          if( ! status.HasParticipant && null != participant )
          {
            status.Participant = participant;
            statusChanged = true;
          }
        }
        else
        {
          if( null != participant )
          {
            status = new ParticipantStatus( participant );
          }
          else
          {
            status = new ParticipantStatus( participantId );
          }

          // The history list must exist before OnParticipantStatusAdded appends to m_history for
          // this id.
          AddParticipantStatus( status );
            
          createdStatus = true;
        }
      }

      if( createdStatus )
      {
        OnParticipantStatusAdded( status );
      }
      
      if( statusChanged )
      {
        OnParticipantStatusChanged( status );
      }

      return status;
    }

    private void AddParticipantStatus( ParticipantStatus status )
    {
      m_participantStatuses[status.ParticipantId] = status;
      m_history[status.ParticipantId] = new List<ParticipantState>();

      // Status, name and role changes all go through OnParticipantStatusChanged, so each one adds
      // a history snapshot.
      status.StatusChanged += ( sender, args ) => OnParticipantStatusChanged( status );
      status.NameChanged += ( sender, args ) => OnParticipantStatusChanged( status );
      status.RoleChanged += ( sender, args ) => OnParticipantStatusChanged( status );
    }

    private void OnParticipantStatusChanged( ParticipantStatus status )
    {
      AddHistory( status.ParticipantId, ParticipantState.From( status ) );
      EventUtility.FireEventWithObject( ParticipantStatusChanged, this, status );
    }

    private void OnParticipantStatusAdded( ParticipantStatus status )
    {
      AddHistory( status.ParticipantId, ParticipantState.From( status ) );
      EventUtility.FireEventWithObject( ParticipantStatusAdded, this, status );
      // Adding any status also ensures the monitor is running.
      AssertMonitoringParticipantStatus();
    }

    private void AddHistory( string participantId, ParticipantState state )
    {
      m_history[participantId].Add( state );
    }

    public int ParticipantStatusCount
    {
      get { return m_participantStatuses.Count; }
    }

    private void m_sessionContext_ParticipantJoined( object sender, DomainObjectEventArgs<Participant> args )
    {
      var participant = args.GetDomainObjectTypeSpecific();
      FindParticipantStatus( participant, true );
    }

    /// <summary>
    /// Returns a copy taken under the lock, so callers can enumerate it while other threads add
    /// statuses.
    /// </summary>
    public IEnumerable<ParticipantStatus> ParticipantStatuses
    {
      get
      {
        lock( m_participantStatuses )
        {
          var participantStatuses = new List<ParticipantStatus>(m_participantStatuses.Count);
          participantStatuses.AddRange( m_participantStatuses.Values );
          return participantStatuses;
        }
      }
    }
    
    private void ReportParticipantAction( string participantId, Action<ParticipantStatus> statusAction )
    {
      // Creates a status for an id not seen before, so a report from a new sender registers that
      // participant.
      var status = FindParticipantStatus( participantId, true );
      ReportParticipantAction( status, statusAction );
    }

    private void ReportParticipantAction( ParticipantStatus status, Action<ParticipantStatus> statusAction )
    {
      if( null == status )
      {
        m_logger.LogWarningFormat( "Received status data for unknown participant." );
      }
      else
      {
        statusAction( status );
        // After each report, the monitor is started if needed and woken so the change is evaluated
        // promptly; a second Set on an already signalled AutoResetEvent has no extra effect.
        AssertMonitoringParticipantStatus();
        m_timeToCheckStatuses.Set();
      }
    }

    public void ReportActionMessage( string participantId, string messageName )
    {
      ReportParticipantAction( participantId, status => status.ReportActionMessage() );
    }

    public void ReportDataMessage( string participantId, string messageName )
    {
      ReportParticipantAction( participantId, status => status.ReportDataMessage() );
    }

    public void ReportJoin( string participantId )
    {
      ReportParticipantAction( participantId, status => status.ReportJoined() );
    }

    public void ReportLeave( string participantId )
    {
      ReportParticipantAction( participantId, status => status.ReportLeft() );
    }

    public void ReportPing( Participant participant, ParticipantState state )
    {
      ReportParticipantAction( participant.Id, status => status.ReportPing( state ) );
    }

    public void ReportLoadingSession( string participantId )
    {
      ReportParticipantAction( participantId, status => status.ReportLoadingSession() );
    }

    public void ReportLoadedSession( string participantId )
    {
      ReportParticipantAction( participantId, status => status.ReportLoadedSession() );
    }

    public void ReportOutgoingPing( )
    {
      // The new ping state is derived from a snapshot of the local status and then applied like
      // any received ping.
      var currentState = GetParticipantState( Participant.LocalParticipant.Id );
      var newState = SessionMessageUtility.SentPing( currentState );
      ReportParticipantAction( Participant.LocalParticipant.Id, status => status.ReportPing( newState ) );
    }

    public ParticipantState GetParticipantState( string participantId )
    {
      // Asking for an unknown id creates its status, which also raises Added.
      var status = FindParticipantStatus( participantId, true );
      return ParticipantState.From( status );
    }
  }
}
