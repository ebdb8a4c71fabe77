/*
 * Joins and leaves one messaging session, sends messages through it, and reports every sent or
 * received message to the current participant status manager. JoinSession builds a transport from
 * the factory, an IncomingMessageHandler that routes incoming messages to the action registry on
 * the given dispatcher, and a session over both, then subscribes to the session's events and
 * joins. When the session reports ConnectedAndSubscribed, the local join is applied on the UI
 * thread and the ping worker starts sending pings back through SendMessage. LeaveSession pushes a
 * leave message straight to the transport, stops pinging, leaves and clears the session, so
 * JoinSession can run again. The static Instance holds the shared messenger.
 */
using System;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Messaging.Actions;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.MessagingFramework;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Messaging
{
  public class Messenger : IMessenger
  {
    private static readonly LogHelper m_logger = new LogHelper( "Nortenia.CyvoBex.Messaging.Messenger" );

    public event EventHandler<ProgressEventArgs<string>> StatusUpdated;

    private SessionParticipationParams m_sessionParams;
    private IMessagingSession<string> m_session;
    private IMessageTransport<string> m_transport;
    private IThreadDispatcher m_threadDispatcher;

    private readonly IUserActionRegistry m_userActionRegistry;
    private readonly IMessagingTransportFactory<string> m_transportFactory;
    private readonly IMessagingSessionFactory<string> m_messagingSessionFactory;
    private readonly PingWorker m_pingWorker;

    private static IMessenger s_messenger;
    public static IMessenger Instance
    {
      get
      {
        return s_messenger;
      }
      set
      {
        // Assigning Instance a second time still replaces the messenger; the warning is only
        // logged.
        if( null != s_messenger )
        {
          m_logger.LogWarning( "Multiple initialization of Messenger." );
        }
        s_messenger = value;
      }
    }

    public Messenger( IUserActionRegistry userActionRegistry,
                      IMessagingTransportFactory<string> transportFactory,
                      IMessagingSessionFactory<string> sessionFactory,
                      TimeSpan pingFrequency )
    {
      m_userActionRegistry = userActionRegistry;
      m_transportFactory = transportFactory;
      m_messagingSessionFactory = sessionFactory;

      // The worker gets this messenger, so every ping goes through SendMessage; pings made while
      // IsReady is false are dropped with a warning.
      m_pingWorker = new PingWorker( "Ping", this, pingFrequency );
    }

    public IUserActionRegistry ActionRegistry
    {
      get { return m_userActionRegistry; }
    }

    public void JoinSession( SessionParticipationParams sessionParams, IThreadDispatcher threadDispatcher )
    {
      // Only one session at a time: m_session is set here and cleared only by LeaveSession.
      if( null != m_session )
      {
        throw new InvalidStateException( "Session already in progress." );
      }

      m_sessionParams = sessionParams;
      m_threadDispatcher = threadDispatcher;

      m_transport = m_transportFactory.Create();
      var messagingSink = new IncomingMessageHandler<string>( m_userActionRegistry, m_threadDispatcher );
      m_session = m_messagingSessionFactory.Create( m_transport, messagingSink );

      // Handlers are attached before Join so that a state change raised while joining is not
      // missed.
      m_session.ConnectionStateChanged += m_session_ConnectionStateChanged;
      m_session.MessageReceived += m_session_MessageReceived;

      m_session.Join( sessionParams );
    }

    /// <summary>
    /// Incoming messages take the same status-reporting path as outgoing ones.
    /// </summary>
    void m_session_MessageReceived( object sender, ObjectEventArgs<Message<string>> e )
    {
      NotifyParticipantStatusManager( e.Object );
    }

    private void m_session_ConnectionStateChanged( object sender, ObjectEventArgs<ConnectionState> e )
    {
      m_logger.LogDebugFormat( "Connection state changed to {0}.", e.Object );

      // Once the connection is up, the join is applied here, on the UI thread, and sent on, as
      // every action is (a participant's own messages are not applied again when they come
      // back), then pinging starts. The host reports its own session as loaded, since no one else
      // sends it that report.
      if( e.Object == ConnectionState.ConnectedAndSubscribed )
      {
        var joinedMessage = new ParticipantJoined( true, Participant.LocalParticipant );
        m_threadDispatcher.RunOnUIThread( joinedMessage.Exec );
        
        // StartPing checks IsRunning, so a second ConnectedAndSubscribed does not start a second
        // ping worker.
        StartPing();

        if( Participant.LocalParticipant.IsHost )
        {
          ParticipantStatusManager.Current.ReportLoadedSession( Participant.LocalParticipant.Id );
        }
      }
    }

    private void StartPing()
    {
      if( !m_pingWorker.IsRunning )
      {
        m_pingWorker.Start();
      }
    }

    private void StopPing()
    {
      m_pingWorker.StopSync();
    }

    public void LeaveSession()
    {
      if( null == m_session )
      {
        return;
      }
      // The leave message goes out first, while the transport is still up; pinging stops before
      // Leave so no ping follows it.
      SendLeaveMessage();
      StopPing();
      m_session.Leave();
      // Clearing the session makes IsReady false and lets JoinSession run again; the transport and
      // session parameters stay as they were.
      m_session = null;
    }

    /// <summary>
    /// The session's outgoing worker stops with Leave before it would take a queued message, so
    /// the leave message goes straight to the transport.
    /// </summary>
    private void SendLeaveMessage()
    {
      var leftMessage = new ParticipantLeft( true, m_sessionParams.ParticipantIdentity.Id );
      var message = ActionMessageFactory.ToMessage(leftMessage);
      // If the transport is not ready, nothing is sent and the status manager hears nothing about
      // the leave.
      if( m_transport.IsReady )
      {
        m_transport.Push( message );
        NotifyParticipantStatusManager( message );
      }
    }

    public bool IsReady
    {
      get { return null != m_session && m_session.IsReady; }
    }

    public SessionParticipationParams SessionParams
    {
      get { return m_sessionParams; }
    }

    public void SendMessage( Message<string> message )
    {
      // Messages sent before the session is ready are dropped with a warning, not queued and not
      // thrown.
      if( !IsReady )
      {
        m_logger.LogWarningFormat( "Ignoring attempt to send message, '{0}', before Session was ready.", message.MessageName );
      }
      else
      {
        m_session.Push( message );
        NotifyParticipantStatusManager( message );
      }
    }

    /// <summary>
    /// Chooses a status report by message name and uses the sender id for it. Pings from other
    /// participants are not reported here. An incoming "ContentProvided" from "p2" becomes
    /// ReportDataMessage("p2", ...), and any name that matches no case, such as an ordinary action,
    /// becomes ReportActionMessage.
    /// </summary>
    private void NotifyParticipantStatusManager( Message<string> message )
    {
      var participantId = message.Sender;
      var localParticipant = ( message.Sender == Participant.LocalParticipant.Id );
      var messageName = message.MessageName;

      if( messageName == "PingMessage" )
      {
        if( localParticipant )
        {
          ParticipantStatusManager.Current.ReportOutgoingPing();
        }
      }
      else if( messageName == "ParticipantJoined" )
      {
        ParticipantStatusManager.Current.ReportJoin( participantId );
      }
      else if( messageName == "ParticipantLeft" )
      {
        ParticipantStatusManager.Current.ReportLeave( participantId );
      }
      else if( messageName == "ContentRequested" || messageName == "ContentProvided" )
      {
        ParticipantStatusManager.Current.ReportDataMessage( participantId, messageName );
      }
      else
      {
        ParticipantStatusManager.Current.ReportActionMessage( participantId, messageName );
      }
    }

  }
}
