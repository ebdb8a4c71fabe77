// Stand-in for the WebSync 3 client (FM.WebSync.Core.Client) and its messaging server: every client
// connects over TCP to 127.0.0.1 at the port of its RequestUrl. The first client that finds no one
// listening there starts a small hub on that port in its own process and then connects to it like
// every other client, so program instances on this machine, and clients in one process, meet there.
// The hub hands each publish to every client subscribed to its channel, the publisher too; channels
// of different RequestUrls are kept apart. Frames are four length-prefixed strings: an operation, the
// channel, the publishing client and the data. Callbacks run in order on one background thread, off
// the caller's thread, as a real client raises them. When the hub's process ends, its clients lose
// their stream, reconnect (one of them starting a new hub) and subscribe again.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace FM.WebSync.Core
{
  public enum ClientState
  {
    Disconnected,
    Connecting,
    Connected
  }

  public class Client
  {
    private const int NotConnectedErrorCode = 1;
    private const int StreamErrorCode = 2;
    private const string SubscribeOperation = "subscribe";
    private const string PublishOperation = "publish";
    private const string DisconnectOperation = "disconnect";
    private const string ReplyOperation = "ok";
    private const string ReceiveOperation = "receive";
    private static readonly BlockingCollection<Action> s_callbacks = new BlockingCollection<Action>();
    private static readonly Dictionary<string, List<BinaryWriter>> s_hubChannels = new Dictionary<string, List<BinaryWriter>>();
    private static Thread s_dispatcher;

    private readonly ClientArgs m_args;
    private readonly Dictionary<string, SubscribeArgs> m_subscriptions = new Dictionary<string, SubscribeArgs>();
    private readonly Queue<Action> m_replies = new Queue<Action>();
    private readonly ManualResetEventSlim m_closed = new ManualResetEventSlim();
    private volatile ClientState m_state = ClientState.Disconnected;
    private volatile bool m_disconnecting;
    private string m_clientId;
    private TcpClient m_connection;
    private BinaryWriter m_writer;

    public Client( ClientArgs args )
    {
      m_args = args;
    }

    public ClientState State
    {
      get { return m_state; }
    }

    public string ClientId
    {
      get { return m_clientId; }
    }

    public string RequestUrl
    {
      get { return m_args.RequestUrl; }
    }

    public void Connect( ConnectArgs args )
    {
      m_state = ClientState.Connecting;
      m_disconnecting = false;
      new Thread( () => Run( args ) ) { IsBackground = true, Name = "WebSync client" }.Start();
    }

    public void Subscribe( SubscribeArgs args )
    {
      if( ClientState.Connected != m_state )
      {
        Dispatch( () => args.OnFailure( new SubscribeFailureArgs { ErrorCode = NotConnectedErrorCode, Exception = NotConnected() } ) );
        return;
      }
      lock( m_subscriptions )
      {
        m_subscriptions[HubKey( args.Channel )] = args;
      }
      Send( SubscribeOperation, args.Channel, null,
            () => args.OnSuccess( new SubscribeSuccessArgs { IsResubscribe = false } ),
            e => args.OnFailure( new SubscribeFailureArgs { ErrorCode = StreamErrorCode, Exception = e } ) );
    }

    public void Publish( PublishArgs args )
    {
      if( ClientState.Connected != m_state )
      {
        Dispatch( () => args.OnFailure( new PublishFailureArgs { ErrorCode = NotConnectedErrorCode, Exception = NotConnected() } ) );
        return;
      }
      Send( PublishOperation, args.Channel, args.DataJson,
            () => args.OnSuccess( new PublishSuccessArgs() ),
            e => args.OnFailure( new PublishFailureArgs { ErrorCode = StreamErrorCode, Exception = e } ) );
    }

    /// <summary>
    /// Returns once the hub has handed on everything this client sent before, so a message
    /// published just before leaving still arrives.
    /// </summary>
    public void Disconnect( DisconnectArgs args )
    {
      m_disconnecting = true;
      if( ClientState.Connected == m_state )
      {
        Send( DisconnectOperation, null, null, null, e => { } );
        m_closed.Wait( TimeSpan.FromSeconds( 5 ) );
      }
      if( null != m_connection )
      {
        m_connection.Close();
      }
      lock( m_subscriptions )
      {
        m_subscriptions.Clear();
      }
      m_state = ClientState.Disconnected;
      Dispatch( () => args.OnSuccess( new DisconnectSuccessArgs() ) );
    }

    /// <summary>
    /// The connection's own thread: connects, reads until the stream ends, and reconnects and
    /// subscribes again while the client is to stay connected.
    /// </summary>
    private void Run( ConnectArgs args )
    {
      bool isReconnect = false;
      while( !m_disconnecting )
      {
        var started = Stopwatch.StartNew();
        BinaryReader reader;
        try
        {
          reader = Open();
        }
        catch( Exception e )
        {
          Dispatch( () => args.OnFailure( new ConnectFailureArgs { IsReconnect = isReconnect, ErrorCode = NotConnectedErrorCode, Exception = e } ) );
          if( !isReconnect )
          {
            m_state = ClientState.Disconnected;
            return;
          }
          Thread.Sleep( 1000 );
          continue;
        }
        m_clientId = m_clientId ?? Guid.NewGuid().ToString();
        m_state = ClientState.Connected;
        bool reconnected = isReconnect;
        Dispatch( () => args.OnSuccess( new ConnectSuccessArgs { IsReconnect = reconnected, Latency = (int)started.ElapsedMilliseconds } ) );
        if( isReconnect )
        {
          Resubscribe();
        }

        Exception failure = Receive( reader );
        if( m_disconnecting )
        {
          return;
        }
        m_state = args.StayConnected ? ClientState.Connecting : ClientState.Disconnected;
        Dispatch( () => args.OnStreamFailure( new StreamFailureArgs { WillReconnect = args.StayConnected, ErrorCode = StreamErrorCode, Exception = failure } ) );
        if( !args.StayConnected )
        {
          return;
        }
        isReconnect = true;
      }
    }

    private BinaryReader Open()
    {
      int port = new Uri( m_args.RequestUrl ).Port;
      for( int attempt = 1; ; attempt++ )
      {
        var connection = new TcpClient { NoDelay = true };
        try
        {
          connection.Connect( IPAddress.Loopback, port );
        }
        catch( SocketException ) when( attempt < 20 )
        {
          connection.Close();
          // No hub listens here: this process starts one, unless another client just did.
          if( !StartHub( port ) )
          {
            Thread.Sleep( 100 );
          }
          continue;
        }
        lock( m_replies )
        {
          m_replies.Clear();
          m_connection = connection;
          m_writer = new BinaryWriter( new BufferedStream( connection.GetStream() ) );
        }
        m_closed.Reset();
        return new BinaryReader( connection.GetStream() );
      }
    }

    private void Resubscribe()
    {
      List<SubscribeArgs> subscriptions;
      lock( m_subscriptions )
      {
        subscriptions = new List<SubscribeArgs>( m_subscriptions.Values );
      }
      foreach( SubscribeArgs subscription in subscriptions )
      {
        SubscribeArgs args = subscription;
        Send( SubscribeOperation, args.Channel, null,
              () => args.OnSuccess( new SubscribeSuccessArgs { IsResubscribe = true } ),
              e => args.OnFailure( new SubscribeFailureArgs { IsResubscribe = true, ErrorCode = StreamErrorCode, Exception = e } ) );
      }
    }

    /// <summary>
    /// The hub answers each request in order; onReply runs when its answer arrives.
    /// </summary>
    private void Send( string operation, string channel, string data, Action onReply, Action<Exception> onFailure )
    {
      try
      {
        lock( m_replies )
        {
          Write( m_writer, operation, HubKey( channel ), m_clientId, data );
          if( null != onReply )
          {
            m_replies.Enqueue( onReply );
          }
        }
      }
      catch( Exception e )
      {
        Dispatch( () => onFailure( e ) );
      }
    }

    /// <summary>
    /// Hands answers and received messages on in the order they arrive; returns what ended the
    /// stream.
    /// </summary>
    private Exception Receive( BinaryReader reader )
    {
      try
      {
        while( true )
        {
          string[] frame = Read( reader );
          if( ReplyOperation == frame[0] )
          {
            lock( m_replies )
            {
              Dispatch( m_replies.Dequeue() );
            }
            continue;
          }
          SubscribeArgs subscription;
          lock( m_subscriptions )
          {
            m_subscriptions.TryGetValue( frame[1], out subscription );
          }
          if( null != subscription )
          {
            Dispatch( () => subscription.OnReceive( new SubscribeReceiveArgs { Channel = subscription.Channel, DataJson = frame[3], PublishingClient = new PublishingClient { Id = frame[2] } } ) );
          }
        }
      }
      catch( Exception e )
      {
        m_closed.Set();
        return e;
      }
    }

    private string HubKey( string channel )
    {
      return null == channel ? null : m_args.RequestUrl + "|" + channel;
    }

    private static Exception NotConnected()
    {
      return new InvalidOperationException( "The client is not connected." );
    }

    /// <summary>
    /// A frame: the operation, the channel, the publishing client and the data.
    /// </summary>
    private static string[] Read( BinaryReader reader )
    {
      return new[] { reader.ReadString(), reader.ReadString(), reader.ReadString(), reader.ReadString() };
    }

    private static void Write( BinaryWriter writer, string operation, string channel, string publisher, string data )
    {
      writer.Write( operation );
      writer.Write( channel ?? string.Empty );
      writer.Write( publisher ?? string.Empty );
      writer.Write( data ?? string.Empty );
      writer.Flush();
    }

    private static bool StartHub( int port )
    {
      var listener = new TcpListener( IPAddress.Loopback, port );
      try
      {
        listener.Start();
      }
      catch( SocketException )
      {
        return false;
      }
      new Thread( () =>
        {
          while( true )
          {
            TcpClient connection = listener.AcceptTcpClient();
            connection.NoDelay = true;
            new Thread( () => Serve( connection ) ) { IsBackground = true, Name = "WebSync hub connection" }.Start();
          }
        } ) { IsBackground = true, Name = "WebSync hub" }.Start();
      return true;
    }

    /// <summary>
    /// The hub's side of one client: requests are answered in the order they come, and a publish
    /// is written to every subscriber of its channel before its answer.
    /// </summary>
    private static void Serve( TcpClient connection )
    {
      var reader = new BinaryReader( connection.GetStream() );
      var writer = new BinaryWriter( new BufferedStream( connection.GetStream() ) );
      try
      {
        while( true )
        {
          string[] frame = Read( reader );
          string operation = frame[0], channel = frame[1];
          if( DisconnectOperation == operation )
          {
            break;
          }
          lock( s_hubChannels )
          {
            List<BinaryWriter> subscribers;
            if( !s_hubChannels.TryGetValue( channel, out subscribers ) )
            {
              s_hubChannels[channel] = subscribers = new List<BinaryWriter>();
            }
            if( SubscribeOperation == operation && !subscribers.Contains( writer ) )
            {
              subscribers.Add( writer );
            }
            else if( PublishOperation == operation )
            {
              foreach( BinaryWriter subscriber in subscribers )
              {
                WriteQuietly( subscriber, ReceiveOperation, channel, frame[2], frame[3] );
              }
            }
          }
          WriteQuietly( writer, ReplyOperation, null, null, null );
        }
      }
      catch( IOException )
      {
        // The client has gone.
      }
      lock( s_hubChannels )
      {
        foreach( List<BinaryWriter> subscribers in s_hubChannels.Values )
        {
          subscribers.Remove( writer );
        }
      }
      connection.Close();
    }

    /// <summary>
    /// A subscriber whose stream has broken is left to its own connection's end.
    /// </summary>
    private static void WriteQuietly( BinaryWriter writer, string operation, string channel, string publisher, string data )
    {
      try
      {
        lock( writer )
        {
          Write( writer, operation, channel, publisher, data );
        }
      }
      catch( Exception e )
      {
        Trace.WriteLine( e );
      }
    }

    private static void Dispatch( Action callback )
    {
      lock( s_callbacks )
      {
        if( null == s_dispatcher )
        {
          s_dispatcher = new Thread( RunCallbacks ) { IsBackground = true, Name = "WebSync callbacks" };
          s_dispatcher.Start();
        }
      }
      s_callbacks.Add( callback );
    }

    private static void RunCallbacks()
    {
      foreach( Action callback in s_callbacks.GetConsumingEnumerable() )
      {
        try
        {
          callback();
        }
        catch( Exception e )
        {
          // A failing handler must not stop delivery to the other clients.
          Trace.WriteLine( e );
        }
      }
    }
  }
}
