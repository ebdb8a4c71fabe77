using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Delegates;
using Nortenia.CyvoBex.Config;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Messaging;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.UICommon;
using Nortenia.Messaging.WebSync;
using Nortenia.MessagingFramework;
using Nortenia.MessagingInterfaces;
using Xunit;
using CharacterData = Nortenia.CyvoBex.Data.Character.V1.Character;

namespace CyvoBex.Tests.Messaging
{
  /// <summary>
  /// One participant of a session held in this process, built the way the start program builds
  /// the messaging objects. The program keeps its local participant, broker, application objects,
  /// shared-object channel and DAO in statics, so Enter() puts this participant's in place, and its
  /// UI-thread work (GUI actions) runs only inside Pump().
  /// </summary>
  internal sealed class SessionPeer : IThreadDispatcher
  {
    /// <summary>
    /// The messaging address the test participants meet at: a loopback port of this process's own.
    /// </summary>
    public static readonly string ServerUrl = "http://127.0.0.1:" + FreePort() + "/";
    private readonly ConcurrentQueue<GenericDelegate.NoArgs> m_uiQueue = new ConcurrentQueue<GenericDelegate.NoArgs>();
    private readonly ApplicationObjects m_applicationObjects;
    private readonly string m_topic;
    public readonly Participant Me;
    public readonly ContextBroker Broker = new ContextBroker();
    public readonly Messenger Messenger;
    public readonly ContentRetriever Retriever;
    public readonly IContentResolver Resolver;
    public readonly CyvoBexDAO Dao;
    public readonly IShareableObjectEventChannel Channel;

    public SessionPeer( string id, bool isHost, string topic, IApplicationConfig config, IContentStore store, TimeSpan pingInterval, int blockSize )
    {
      m_topic = topic;
      Me = new Participant( new Identity<string>( id, id ), isHost ? ParticipantRole.GM : ParticipantRole.Player, isHost ) { Version = new Version( 1, 0 ) };

      var registry = new UserActionRegistry();
      Program.RegisterActions( registry );
      Messenger = new Messenger( registry, new WebSyncMessagingTransportFactory( config.MessagingConfig ), new MessagingSessionFactory<string>(), pingInterval );
      Retriever = new ContentRetriever( Messenger, store, blockSize );
      Resolver = new CyvoBexContentResolver( store, Retriever );
      Dao = new CyvoBexDAO( store, Resolver, Retriever, DomainObjectEventChannel.Instance );
      var sharedObjects = new SharedObjectActionMessageFactory( ContentActionMessage.ActionName, Resolver, Dao );
      registry.RegisterActionFactories( sharedObjects );
      ShareableObjectEventChannel.ResetDefault();
      Channel = ShareableObjectEventChannel.Default;
      Channel.Subscribe( "*", new BroadcastingSharedObjectHandler( sharedObjects, Messenger ) );
      m_applicationObjects = new ApplicationObjects( Messenger, Resolver, null );

      // What the characters module adds: storage for characters and a handler for shared ones.
      Dao.RegisterHandler( CyvoBexObjectTypeEnum.Character, new DomainObjectIOHandler<Character, CharacterData>(
        new CharacterConverter( Resolver ), CharacterConverter.CurrentNamespaceId, r => new Character( r.URI, r.Name, r.Owner ) ) );
      Channel.Subscribe( CyvoBexObjectTypeEnum.Character, new SharedObjectHandler<Character>( Dao ) );

      Enter();
      Broker.Game = new Game( "g1", "Tomb" );
      Broker.SessionContext = new SessionContext( Broker.Game );
    }

    public void Enter()
    {
      // xunit's context for the test thread would wait for the content retriever's monitoring
      // BackgroundWorker, which never ends.
      SynchronizationContext.SetSynchronizationContext( null );
      Participant.LocalParticipant = Me;
      ContextBroker.Current = Broker;
      ApplicationObjects.Current = m_applicationObjects;
      ShareableObjectEventChannel.Default = Channel;
      DAOBroker.CyvoBexDAO = Dao;
    }

    /// <summary>
    /// Returns once this participant's own join is queued for its UI thread, so the connection
    /// handler that read the local participant has finished.
    /// </summary>
    public void Join()
    {
      Enter();
      Messenger.JoinSession( new SessionParticipationParams( m_topic, "1.0", Me.Identity, Me.RoleName, Me.IsHost, null ), this );
      WaitUntil( () => !m_uiQueue.IsEmpty );
    }

    public void Pump( Func<bool> done )
    {
      Enter();
      WaitUntil( () =>
        {
          GenericDelegate.NoArgs action;
          while( m_uiQueue.TryDequeue( out action ) )
          {
            action();
          }
          return done();
        } );
    }

    public Participant Find( string participantId )
    {
      return Broker.SessionContext.Participants.FirstOrDefault( p => p.Id == participantId );
    }

    public void RunOnUIThread( GenericDelegate.NoArgs action )
    {
      m_uiQueue.Enqueue( action );
    }

    /// <summary>
    /// A port of this machine that nothing listens on.
    /// </summary>
    public static int FreePort()
    {
      var probe = new TcpListener( IPAddress.Loopback, 0 );
      probe.Start();
      int port = ( (IPEndPoint)probe.LocalEndpoint ).Port;
      probe.Stop();
      return port;
    }

    public static void WaitUntil( Func<bool> done )
    {
      var deadline = DateTime.UtcNow.AddSeconds( 20 );
      while( !done() )
      {
        Assert.True( DateTime.UtcNow < deadline, "Timed out waiting for a message." );
        Thread.Sleep( 20 );
      }
    }
  }
}
