/*
 * Runs two SessionPeer instances, a host and a player, in one process, joined to the same topic on
 * a server URL that is new for each test. The program-wide statics (local participant, context
 * broker, event channel, dispatcher) follow whichever peer last called Enter, so every step done
 * as one side enters that peer first. Pump runs a peer's queued work until a condition holds. The
 * constructor saves the old statics, installs settings and starts the host and then the player,
 * waiting until each sees both. Dispose makes both leave and restores what was saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.Config;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Characters;
using Nortenia.CyvoBex.Config;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Messaging;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Messaging.Actions;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CyvoBex.UICommon.Events;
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
    /// <summary>
    /// Small enough that a saved character takes more than two blocks, so fetching it has to be
    /// split.
    /// </summary>
    private const int BlockSize = 64;
    /// <summary>
    /// Short, so a test can wait out two ping intervals in a few seconds.
    /// </summary>
    private const int PingIntervalSeconds = 2;
    private readonly TempDir m_dir = new TempDir();
    private readonly IContentStore m_store;
    private readonly SessionPeer m_host;
    private readonly SessionPeer m_player;
    private readonly ParticipantStatusManager m_statuses;
    /// <summary>
    /// These five are captured when the fields are initialised, before the constructor replaces
    /// them, and put back in Dispose.
    /// </summary>
    private readonly Participant m_previousParticipant = Participant.LocalParticipant;
    private readonly IContextBroker m_previousBroker = ContextBroker.Current;
    private readonly IShareableObjectEventChannel m_previousChannel = ShareableObjectEventChannel.Default;
    private readonly IThreadDispatcher m_previousDispatcher = ThreadDispatcher.Current;
    private readonly IMessagingConfig m_previousMessagingConfig = MessagingConfig.Instance;

    public SessionMessagingTests()
    {
      // MessagingConfig allows one instance per process, so these tests bring their own settings.
      var config = new TestConfig { ServerUrl = SessionPeer.ServerUrl + Guid.NewGuid(), PingIntervalSeconds = PingIntervalSeconds, MinutesBeforeIdle = 0, ParticipantStatusEvaluationIntervalSeconds = 10 };
      MessagingConfig.Instance = config;
      // Both peers are given this one store, and ReadStored reads from it whatever either peer
      // saved.
      m_store = new ContentStore( new PhysicalDirectoryInfo( m_dir.Path ), null, null );
      // The host pings once an hour, so it sends no ping during a test; the player pings every 2
      // seconds.
      m_host = new SessionPeer( "host", true, "topic", config, m_store, TimeSpan.FromHours( 1 ), BlockSize );
      m_player = new SessionPeer( "player", false, "topic", config, m_store, TimeSpan.FromSeconds( PingIntervalSeconds ), BlockSize );
      // The host is the one that fetches, so the DAO's UI-thread callbacks go to its queue.
      ThreadDispatcher.Current = m_host;
      m_host.Enter();
      // The status manager is built from the host's session and participant, so it tracks both
      // peers as the host sees them.
      ParticipantStatusManager.Current = m_statuses = new ParticipantStatusManager( m_host.Broker.SessionContext, m_host.Me, config );

      // As the README starts them: the host, then the player, which the host sends the session.
      m_host.Join();
      // Each peer first waits to see itself in its roster, then each waits for the other, so every
      // test starts with both rosters complete.
      m_host.Pump( () => null != m_host.Find( "host" ) );
      m_player.Join();
      m_player.Pump( () => null != m_player.Find( "player" ) );
      m_host.Pump( () => null != m_host.Find( "player" ) );
      m_player.Pump( () => null != m_player.Find( "host" ) );
    }

    public void Dispose()
    {
      // Each side leaves with its own statics entered, the player first.
      m_player.Enter();
      m_player.Messenger.LeaveSession();
      m_host.Enter();
      m_host.Messenger.LeaveSession();
      Participant.LocalParticipant = m_previousParticipant;
      ContextBroker.Current = m_previousBroker;
      ShareableObjectEventChannel.Default = m_previousChannel;
      ThreadDispatcher.Current = m_previousDispatcher;
      MessagingConfig.Instance = m_previousMessagingConfig;
      // These were set while the peers ran and are cleared rather than restored.
      ApplicationObjects.Current = null;
      DAOBroker.CyvoBexDAO = null;
      ParticipantStatusManager.Current = null;
      m_dir.Dispose();
    }

    [Fact]
    public void ParticipantsSeeEachOtherJoinStayPresentThroughPingsVanishWithoutThemAndLeave()
    {
      Assert.NotNull( m_host.Find( "player" ) );
      Assert.Equal( 2, m_host.Broker.SessionContext.Participants.Count() );
      Assert.True( m_player.Find( "host" ).IsHost );
      ParticipantStatus player = m_statuses.FindParticipantStatus( "player" );
      ParticipantStatus host = m_statuses.FindParticipantStatus( "host" );
      Assert.True( player.HasParticipant );

      // The host has loaded the session and its first ping is not yet due. Its pings (one an hour
      // here) never come, as a killed program's don't, and its actions count for no time.
      m_statuses.GetTestAccessor().EvaluateParticipantStatus();
      Assert.NotEqual( ParticipantStatus.LifecycleStageEnum.Vanished, host.LifecycleStage );

      // The player has loaded the session the host sent it, and pings.
      m_player.Pump( () => player.HasReceivedPing );
      // After two intervals with no host ping, the next evaluation finds the host vanished, while
      // the player has kept pinging.
      Thread.Sleep( TimeSpan.FromSeconds( 2 * PingIntervalSeconds ) );
      m_statuses.GetTestAccessor().EvaluateParticipantStatus();
      Assert.True( player.IsConnected );
      // With MinutesBeforeIdle at 0, a connected participant is idle when evaluated.
      Assert.Equal( ParticipantStatus.PresenceEnum.Idle, player.Presence );
      Assert.Equal( ParticipantStatus.LifecycleStageEnum.Ready, player.LifecycleStage );
      Assert.Equal( ParticipantStatus.LifecycleStageEnum.Vanished, host.LifecycleStage );

      m_player.Messenger.LeaveSession();
      // Once the host drops the player from its roster, the player's status shows Left.
      m_host.Pump( () => null == m_host.Find( "player" ) );
      Assert.Equal( ParticipantStatus.LifecycleStageEnum.Left, player.LifecycleStage );
    }

    [Fact]
    public void RoleChangedByTheHostIsAppliedByThePlayer()
    {
      m_host.Enter();
      // Created and run as the host; the player applies the change when the message reaches it.
      new ChangeParticipantRole( "player", ParticipantRole.Observer, false, true ).Exec();

      m_player.Pump( () => Equals( ParticipantRole.Observer, m_player.Find( "player" ).Role ) );
      // Me shows the new role too, since the local roster entry is the local participant itself.
      Assert.Equal( ParticipantRole.Observer, m_player.Me.Role );
    }

    [Fact]
    public void NoteAddedByOneReachesTheOtherOnceAndIsNotAppliedAgainByItsSender()
    {
      string id = Guid.NewGuid().ToString();
      // The same id on both sides, so a change sent for one peer's character reaches the other's.
      Character atHost = AddCharacter( m_host, id );
      Character atPlayer = AddCharacter( m_player, id );

      AddNote( m_host, atHost, "Notes 2" );
      m_player.Pump( () => atPlayer.Notes.Any( note => "Notes 2" == note.Title ) );
      // Sent after the player had the host's note, so it reaches the host after any copy of that
      // note could have come back to it.
      AddNote( m_player, atPlayer, "Notes 3" );
      m_host.Pump( () => atHost.Notes.Any( note => "Notes 3" == note.Title ) );

      // Exactly two notes at the host: its own note was not added a second time.
      Assert.Equal( new[] { "Notes 2", "Notes 3" }, atHost.Notes.Select( note => note.Title ) );
    }

    [Fact]
    public void DiceRollResultIsShownByTheRollerAndTheOthers()
    {
      var shownBy = new List<string>();
      // Records which peer was local when the event fired, which tells the roller's display apart
      // from the host's.
      EventHandler<ObjectEventArgs<DiceRollChatData>> show = ( sender, e ) => shownBy.Add( Participant.LocalParticipant.Id + ": " + e.Object.Description );
      EventChannelBroker.ChatEventChannel.DiceRollChatReceived += show;
      try
      {
        m_player.Enter();
        var chat = new DiceRollChat { Persona = new PersonaData { DisplayName = "player" }, Description = "2d6 = 7" };
        // Run as the player, so the player shows the result first and the host shows it when the
        // message arrives.
        new DiceRollChatMessage( true, chat ).Exec();

        m_host.Pump( () => shownBy.Count == 2 );
        Assert.Equal( new[] { "player: 2d6 = 7", "host: 2d6 = 7" }, shownBy );
      }
      finally
      {
        EventChannelBroker.ChatEventChannel.DiceRollChatReceived -= show;
      }
    }

    [Fact]
    public void SharedCharacterIsFetchedFromItsOwnerInBlocksAndSavedByTheHost()
    {
      m_player.Enter();
      DomainObjectRef shared = m_player.Dao.Save( new Character( Guid.NewGuid().ToString(), "Aria", m_player.Me ) );
      // More than two blocks, so the host's fetch needs at least three requests.
      Assert.True( ReadStored( shared.URI ).Length > 2 * BlockSize );

      m_player.Channel.Share( shared, true );

      m_host.Pump( () => null != m_host.Broker.GameContext.FindDomainObjectById( shared.URI ) );
      IDomainObject fetched = m_host.Broker.GameContext.FindDomainObjectById( shared.URI );
      Assert.Equal( "Aria", fetched.Name );
      // The fetched character is owned by the host, and the stored XML records the host as owner.
      Assert.Equal( "host", fetched.OwningParticipant.Id );
      Assert.Contains( "<Owner Id=\"host\"", ReadStored( shared.URI ) );
    }

    [Fact]
    public void RepeatedShareKeepsTheShownCharacterAndARenameReachesIt()
    {
      var retrieved = 0;
      // Each completed retrieval increments the count, so the host's pumping can wait for each
      // share's fetch.
      EventHandler<DomainObjectRetrievalEventArgs> count = ( sender, e ) => retrieved++;
      DomainObjectEventChannel.Instance.DomainObjectRetrieved += count;
      try
      {
        m_player.Enter();
        var atPlayer = new Character( Guid.NewGuid().ToString(), "Gimli", m_player.Me );
        DomainObjectRef shared = m_player.Dao.Save( atPlayer );
        m_player.Channel.Share( shared, true );
        m_host.Pump( () => 1 == retrieved );
        IDomainObject shown = m_host.Broker.GameContext.FindDomainObjectById( shared.URI );
        m_player.Enter();
        m_player.Channel.Share( shared, true );
        m_host.Pump( () => 2 == retrieved );
        // The second share updates the object already in the game context instead of replacing it.
        Assert.Same( shown, m_host.Broker.GameContext.FindDomainObjectById( shared.URI ) );

        // As the program sends an edit of the character editor.
        m_player.Enter();
        // The updater registry is reset and given a character updater built on the player's
        // resolver.
        DomainObjectUpdaterBroker.Reset();
        DomainObjectUpdaterBroker.Default.RegisterUpdater( Character.TypeName, new CharacterUpdater( m_player.Resolver ) );
        var rename = new DomainObjectChanged( true, atPlayer );
        // Records a Name change to Gloin; Exec sends it on.
        rename.AddChange( x => x.Name, "Gloin" );
        rename.Exec();
        // The host sees the new name on the same object it found after the first share.
        m_host.Pump( () => "Gloin" == shown.Name );
      }
      finally
      {
        DomainObjectEventChannel.Instance.DomainObjectRetrieved -= count;
      }
    }

    [Fact]
    public void ContentItsOwnerLacksCompletesWithNothingResolvedOrStored()
    {
      m_host.Enter();
      // A spec for content the player does not have, so resolving it at the host starts one
      // outstanding request.
      var spec = new ContentSpec( "player", ContentType.TextPlain, "/store/Notes/missing.txt" );
      var completed = false;
      Content<string> content = m_host.Resolver.Resolve<string>( spec, s => "pending", c => completed = true );
      Assert.Equal( 1, m_host.Retriever.OutstandingRequestCount );

      // Waits only for the retriever to finish; Pump with a condition that is already true then
      // runs the queued work.
      SessionPeer.WaitUntil( () => 0 == m_host.Retriever.OutstandingRequestCount );
      m_host.Pump( () => true );
      // The failed fetch calls no callback, keeps the pending value, marks the content NotPresent
      // and stores nothing.
      Assert.False( completed );
      Assert.Equal( "pending", content.Value );
      Assert.Equal( ContentStatusEnum.NotPresent, content.Status );
      Assert.Null( m_store.Find( spec.Uri ) );
    }

    [Fact]
    public void SharedObjectItsOwnerLacksIsLeftUnavailable()
    {
      m_host.Enter();
      var missing = new Character( Guid.NewGuid().ToString(), "Ghost", m_player.Me );
      // A character the player never saved; Find at the host returns a placeholder at once and
      // asks the owner for it.
      Character placeholder = m_host.Dao.Find<Character>( missing.Ref, c => { } );

      m_host.Pump( () => ContentStatusEnum.Unavailable == placeholder.RetrievalStatus );
    }

    private static Character AddCharacter( SessionPeer peer, string id )
    {
      var character = new Character( id, "Aria", peer.Me );
      // Added straight to the peer's game context, without sending anything.
      peer.Broker.GameContext.AddDomainObject( character );
      return character;
    }

    /// <summary>
    /// As the program does when the note editor closes: the editor has applied the change, and it
    /// is sent on.
    /// </summary>
    private static void AddNote( SessionPeer peer, Character character, string title )
    {
      peer.Enter();
      var changes = new[] { new ContentChange( ContentChange.ChangeTypeEnum.NewContent, Guid.NewGuid().ToString(), title,
                                               new ContentValue( ContentType.TextRtf, Base64EncodedBytes.FromOriginal( title ) ) ) };
      // Applied locally first and only then sent, so the sender already has the note before it
      // goes out.
      character.ApplyNoteUpdates( changes );
      peer.Messenger.SendMessage( ActionMessageFactory.ToMessage( new ContentChangeMessage( true, character.Ref, changes ) ) );
    }

    private string ReadStored( string uri )
    {
      // Reads what the shared store holds for the URI as text; for a character, that is its XML.
      using( var reader = new StreamReader( m_store.Find( uri ) ) )
      {
        return reader.ReadToEnd();
      }
    }
  }
}
