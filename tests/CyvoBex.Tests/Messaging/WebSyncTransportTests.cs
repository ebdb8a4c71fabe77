/*
 * Drives the WebSync transport end to end against the loopback messaging address. Join creates a
 * transport, connects it with participation parameters and blocks until it reports
 * ConnectedAndSubscribed. Each test appends a fresh GUID to SessionPeer.ServerUrl so transports
 * from different tests don't meet. The reconnection test answers the client with a raw
 * TcpListener, closes that connection, and checks that the transport becomes ready a second time.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
      // A fresh GUID path keeps this test's participants apart from other tests'.
      var factory = new WebSyncMessagingTransportFactory( new TestConfig { ServerUrl = SessionPeer.ServerUrl + Guid.NewGuid() } );
      var host = Join( factory, "host", true );
      var player = Join( factory, "player", false );
      Message<string> received = null;
      var arrived = new ManualResetEventSlim();
      // The handler is attached before the push so the message cannot arrive unobserved.
      player.ReceivedMessage += ( s, e ) => { received = e.Message; arrived.Set(); };

      // The recipient list addresses only the player.
      host.Push( new Message<string>( "host", MessageCategoryEnum.ApplicationLevel, "ParticipantJoined", "payload" ) { RecipientList = new[] { "player" } } );

      Assert.True( arrived.Wait( 5000 ) );
      Assert.Equal( "ParticipantJoined", received.MessageName );
      Assert.Equal( MessageCategoryEnum.ApplicationLevel, received.Category );
      Assert.Equal( "payload", received.Payload );
    }

    [Fact]
    public void ConnectingAgainToAnotherTopicSubscribesItsChannels()
    {
      var factory = new WebSyncMessagingTransportFactory( new TestConfig { ServerUrl = SessionPeer.ServerUrl + Guid.NewGuid() } );
      var player = Join( factory, "player", false );
      var subscribed = new ManualResetEventSlim();
      // The handler is attached before ConnectAsync so the subscribed state change is not missed.
      player.ConnectionStateChanged += ( s, e ) => { if( ConnectionState.ConnectedAndSubscribed == e.Object ) subscribed.Set(); };
      // Connecting an already joined transport again, now with topic "other", must subscribe it to
      // that topic's channels.
      player.ConnectAsync( Params( "player", false, "other" ) );
      Assert.True( subscribed.Wait( 5000 ) );

      // The host joins "other" only after the player is subscribed there, so delivery proves the
      // player listens on the new topic.
      var host = Join( factory, "host", true, "other" );
      var arrived = new ManualResetEventSlim();
      player.ReceivedMessage += ( s, e ) => arrived.Set();
      host.Push( new Message<string>( "host", MessageCategoryEnum.ApplicationLevel, "ParticipantJoined", "payload" ) { RecipientList = new[] { "player" } } );
      Assert.True( arrived.Wait( 5000 ) );
    }

    [Fact]
    public void TransportIsReadyAgainOnceItResubscribesAfterALostConnection()
    {
      // A listener answers the first connection's requests where the hub is to be, then drops it
      // and closes; the client reconnects, starting the hub itself, and subscribes again.
      var listener = new TcpListener( IPAddress.Loopback, 0 );
      listener.Start();
      // The transport's server address points at the listener's port.
      var transport = new WebSyncMessagingTransportFactory( new TestConfig { ServerUrl = "http://127.0.0.1:" + ( (IPEndPoint)listener.LocalEndpoint ).Port + "/" } ).Create();
      int readyCount = 0;
      var readyAgain = new ManualResetEventSlim();
      // Counts every ready event and signals on the second; Interlocked is used because the events
      // come from the transport's own threads.
      transport.ConnectionStateChanged += ( s, e ) => { if( ConnectionState.ConnectedAndSubscribed == e.Object && 2 == Interlocked.Increment( ref readyCount ) ) readyAgain.Set(); };
      transport.ConnectAsync( Params( "player", false, "topic" ) );
      // Blocks until the transport's first connection arrives.
      using( TcpClient connection = listener.AcceptTcpClient() )
      {
        // Stopping at once frees the port for the client to start the hub on after this connection
        // drops.
        listener.Stop();
        // A zero linger time makes disposal reset the connection rather than close it gracefully,
        // so the client sees it as lost.
        connection.LingerState = new LingerOption( true, 0 );
        // When requests stop for 2 seconds, the read fails with an IOException that ends the loop.
        connection.ReceiveTimeout = 2000;
        var reader = new BinaryReader( connection.GetStream() );
        var writer = new BinaryWriter( connection.GetStream() );
        try
        {
          // Each request is a frame of four strings; the answer is an "ok" frame.
          while( true )
          {
            // BinaryReader reads length-prefixed strings, four per request frame.
            for( int i = 0; i < 4; i++ ) reader.ReadString();
            foreach( string part in new[] { "ok", "", "", "" } ) writer.Write( part );
          }
        }
        catch( IOException )
        {
          // No more requests: every channel is subscribed.
        }
      }
      // Only one ready event may come before the connection is dropped.
      Assert.Equal( 1, readyCount );
      // The second ready event, after reconnecting and resubscribing, gets up to 10 seconds.
      Assert.True( readyAgain.Wait( 10000 ) );
      Assert.True( transport.IsReady );
    }

    private static IMessageTransport<string> Join( IMessagingTransportFactory<string> factory, string id, bool isHost, string topic = "topic" )
    {
      var transport = factory.Create();
      var ready = new ManualResetEventSlim();
      transport.ConnectionStateChanged += ( s, e ) => { if( ConnectionState.ConnectedAndSubscribed == e.Object ) ready.Set(); };
      transport.ConnectAsync( Params( id, isHost, topic ) );
      Assert.True( ready.Wait( 5000 ) );
      Assert.True( transport.IsReady );
      return transport;
    }

    private static SessionParticipationParams Params( string id, bool isHost, string topic )
    {
      // The role name is "Player" whether or not the participant is the host.
      return new SessionParticipationParams( topic, "1.0", new Identity<string>( id, id ), "Player", isHost, null );
    }
  }
}
