using System;
using System.IO;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.Config;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Config;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Messaging;
using Nortenia.CyvoBex.Messaging.Actions;
using Nortenia.CyvoBex.UICommon;
using Nortenia.MessagingFramework;
using CyvoBex.Tests.Commons;
using Xunit;

namespace CyvoBex.Tests.Messaging
{
  /// <summary>
  /// A host and a player, each with its own Messenger, joined to one topic through the WebSync
  /// stand-in. The program's statics are switched between the two.
  /// </summary>
  public class SessionMessagingTests : IDisposable
  {
    private const int BlockSize = 64;
    private readonly TempDir m_dir = new TempDir();
    private readonly IContentStore m_store;
    private readonly SessionPeer m_host;
    private readonly SessionPeer m_player;
    private readonly ParticipantStatusManager m_statuses;
    private readonly Participant m_previousParticipant = Participant.LocalParticipant;
    private readonly IContextBroker m_previousBroker = ContextBroker.Current;
    private readonly IShareableObjectEventChannel m_previousChannel = ShareableObjectEventChannel.Default;
    private readonly IThreadDispatcher m_previousDispatcher = ThreadDispatcher.Current;

    public SessionMessagingTests()
    {
      // MessagingConfig allows one instance per process, so these tests bring their own settings.
      var config = new TestConfig { ServerUrl = "http://127.0.0.1/" + Guid.NewGuid(), PingIntervalSeconds = 1, MinutesBeforeIdle = 10, ParticipantStatusEvaluationIntervalSeconds = 10 };
      m_store = new ContentStore( new PhysicalDirectoryInfo( m_dir.Path ), null, null );
      m_host = new SessionPeer( "host", true, "topic", config, m_store, TimeSpan.FromHours( 1 ), BlockSize );
      m_player = new SessionPeer( "player", false, "topic", config, m_store, TimeSpan.FromSeconds( 1 ), BlockSize );
      // The host is the one that fetches, so the DAO's UI-thread callbacks go to its queue.
      ThreadDispatcher.Current = m_host;
      m_host.Enter();
      ParticipantStatusManager.Current = m_statuses = new ParticipantStatusManager( m_host.Broker.SessionContext, m_host.Me, config );

      m_player.Join();
      m_player.Pump( () => null != m_player.Find( "player" ) );
      // The player meets the joining host and introduces itself to it.
      m_host.Join();
      m_player.Pump( () => null != m_player.Find( "host" ) );
      m_host.Pump( () => null != m_host.Find( "player" ) );
    }

    public void Dispose()
    {
      m_player.Enter();
      m_player.Messenger.LeaveSession();
      m_host.Enter();
      m_host.Messenger.LeaveSession();
      Participant.LocalParticipant = m_previousParticipant;
      ContextBroker.Current = m_previousBroker;
      ShareableObjectEventChannel.Default = m_previousChannel;
      ThreadDispatcher.Current = m_previousDispatcher;
      ApplicationObjects.Current = null;
      DAOBroker.CyvoBexDAO = null;
      ParticipantStatusManager.Current = null;
      m_dir.Dispose();
    }

    [Fact]
    public void ParticipantsSeeEachOtherJoinStayPresentThroughPingsAndLeave()
    {
      Assert.NotNull( m_host.Find( "player" ) );
      ParticipantStatus player = m_statuses.FindParticipantStatus( "player" );
      Assert.True( player.HasParticipant );

      m_player.Enter();
      SessionPeer.WaitUntil( () => player.HasReceivedPing );
      m_statuses.GetTestAccessor().EvaluateParticipantStatus();
      Assert.True( player.IsConnected );
      Assert.Equal( ParticipantStatus.PresenceEnum.Idle, player.Presence );

      m_player.Messenger.LeaveSession();
      m_host.Pump( () => null == m_host.Find( "player" ) );
      Assert.Equal( ParticipantStatus.LifecycleStageEnum.Left, player.LifecycleStage );
    }

    [Fact]
    public void RoleChangedByTheHostIsAppliedByThePlayer()
    {
      m_host.Enter();
      new ChangeParticipantRole( "player", ParticipantRole.Observer, false, true ).Exec();

      m_player.Pump( () => Equals( ParticipantRole.Observer, m_player.Find( "player" ).Role ) );
    }

    [Fact]
    public void SharedCharacterIsFetchedFromItsOwnerInBlocksAndSavedByTheHost()
    {
      m_player.Enter();
      DomainObjectRef shared = m_player.Dao.Save( new Character( Guid.NewGuid().ToString(), "Aria", m_player.Me ) );
      Assert.True( ReadStored( shared.URI ).Length > 2 * BlockSize );

      m_player.Channel.Share( shared, true );

      m_host.Pump( () => null != m_host.Broker.GameContext.FindDomainObjectById( shared.URI ) );
      IDomainObject fetched = m_host.Broker.GameContext.FindDomainObjectById( shared.URI );
      Assert.Equal( "Aria", fetched.Name );
      Assert.Equal( "host", fetched.OwningParticipant.Id );
      Assert.Contains( "<Owner Id=\"host\"", ReadStored( shared.URI ) );
    }

    [Fact]
    public void ContentItsOwnerLacksCompletesWithNothingResolvedOrStored()
    {
      m_host.Enter();
      var spec = new ContentSpec( "player", ContentType.TextPlain, "/store/Notes/missing.txt" );
      var completed = false;
      Content<string> content = m_host.Resolver.Resolve<string>( spec, s => "pending", c => completed = true );
      Assert.Equal( 1, m_host.Retriever.OutstandingRequestCount );

      SessionPeer.WaitUntil( () => 0 == m_host.Retriever.OutstandingRequestCount );
      m_host.Pump( () => true );
      Assert.False( completed );
      Assert.Equal( "pending", content.Value );
      Assert.Equal( ContentStatusEnum.NotPresent, content.Status );
      Assert.Null( m_store.Find( spec.Uri ) );
    }

    private string ReadStored( string uri )
    {
      using( var reader = new StreamReader( m_store.Find( uri ) ) )
      {
        return reader.ReadToEnd();
      }
    }
  }
}
