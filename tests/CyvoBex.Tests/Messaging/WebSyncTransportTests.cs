using System;
using System.Threading;
using CyvoBex.Tests.Commons;
using Nortenia.CommonInterfaces;
using Nortenia.Messaging.WebSync;
using Nortenia.MessagingFramework;
using Nortenia.MessagingInterfaces;
using Xunit;

namespace CyvoBex.Tests.Messaging
{
  public class WebSyncTransportTests
  {
    [Fact]
    public void MessageSentUnderItsCategoryReachesTheAddressedParticipant()
    {
      // Appending a new GUID gives this run a server URL of its own, so two runs never meet on the
      // same address.
      var factory = new WebSyncMessagingTransportFactory( new TestConfig { ServerUrl = SessionPeer.ServerUrl + Guid.NewGuid() } );
      var host = Join( factory, "host", true );
      var player = Join( factory, "player", false );
      Message<string> received = null;
      var arrived = new ManualResetEventSlim();
      // The handler is attached before the host pushes, so a message that arrives at once is not
      // missed.
      player.ReceivedMessage += ( s, e ) => { received = e.Message; arrived.Set(); };

      host.Push( new Message<string>( "host", MessageCategoryEnum.ApplicationLevel, "ParticipantJoined", "payload" ) { RecipientList = new[] { "player" } } );

      // Wait gives up after 5 seconds and returns false, so the test fails rather than hangs.
      Assert.True( arrived.Wait( 5000 ) );
      Assert.Equal( "ParticipantJoined", received.MessageName );
      Assert.Equal( MessageCategoryEnum.ApplicationLevel, received.Category );
      Assert.Equal( "payload", received.Payload );
    }

    /// <summary>
    /// Creates a transport and blocks until it reports ConnectedAndSubscribed. The handler is
    /// attached before ConnectAsync so a state change raised during the call is still seen.
    /// </summary>
    private static IMessageTransport<string> Join( IMessagingTransportFactory<string> factory, string id, bool isHost )
    {
      var transport = factory.Create();
      var ready = new ManualResetEventSlim();
      transport.ConnectionStateChanged += ( s, e ) => { if( ConnectionState.ConnectedAndSubscribed == e.Object ) ready.Set(); };
      transport.ConnectAsync( new SessionParticipationParams( "topic", "1.0", new Identity<string>( id, id ), "Player", isHost, null ) );
      Assert.True( ready.Wait( 5000 ) );
      Assert.True( transport.IsReady );
      return transport;
    }
  }
}
