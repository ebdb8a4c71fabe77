// Stand-in for the WebSync 3 client (FM.WebSync.Core.Client): no messaging server is run. Every
// client in the process that was given the same RequestUrl shares one hub, and a publish reaches
// every client subscribed to its channel. Callbacks and deliveries run in order on one background
// thread, as a real client raises them off the caller's thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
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
    private static readonly Dictionary<string, List<KeyValuePair<Client, Action<SubscribeReceiveArgs>>>> s_subscribers =
      new Dictionary<string, List<KeyValuePair<Client, Action<SubscribeReceiveArgs>>>>();
    private static readonly BlockingCollection<Action> s_callbacks = new BlockingCollection<Action>();
    private static Thread s_dispatcher;

    private readonly ClientArgs m_args;
    private volatile ClientState m_state = ClientState.Disconnected;
    private string m_clientId;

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
      var started = Stopwatch.StartNew();
      Dispatch( () =>
        {
          m_clientId = Guid.NewGuid().ToString();
          m_state = ClientState.Connected;
          args.OnSuccess( new ConnectSuccessArgs { IsReconnect = false, Latency = (int)started.ElapsedMilliseconds } );
        } );
    }

    public void Subscribe( SubscribeArgs args )
    {
      if( ClientState.Connected != m_state )
      {
        Dispatch( () => args.OnFailure( new SubscribeFailureArgs { ErrorCode = NotConnectedErrorCode, Exception = NotConnected() } ) );
        return;
      }
      lock( s_subscribers )
      {
        List<KeyValuePair<Client, Action<SubscribeReceiveArgs>>> subscribers;
        if( !s_subscribers.TryGetValue( HubKey( args.Channel ), out subscribers ) )
        {
          subscribers = new List<KeyValuePair<Client, Action<SubscribeReceiveArgs>>>();
          s_subscribers[HubKey( args.Channel )] = subscribers;
        }
        subscribers.RemoveAll( s => s.Key == this );
        subscribers.Add( new KeyValuePair<Client, Action<SubscribeReceiveArgs>>( this, args.OnReceive ) );
      }
      Dispatch( () => args.OnSuccess( new SubscribeSuccessArgs { IsResubscribe = false } ) );
    }

    public void Publish( PublishArgs args )
    {
      if( ClientState.Connected != m_state )
      {
        Dispatch( () => args.OnFailure( new PublishFailureArgs { ErrorCode = NotConnectedErrorCode, Exception = NotConnected() } ) );
        return;
      }
      var publisher = new PublishingClient { Id = m_clientId };
      lock( s_subscribers )
      {
        List<KeyValuePair<Client, Action<SubscribeReceiveArgs>>> subscribers;
        if( s_subscribers.TryGetValue( HubKey( args.Channel ), out subscribers ) )
        {
          foreach( var subscriber in subscribers )
          {
            var onReceive = subscriber.Value;
            Dispatch( () => onReceive( new SubscribeReceiveArgs { Channel = args.Channel, DataJson = args.DataJson, PublishingClient = publisher } ) );
          }
        }
      }
      Dispatch( () => args.OnSuccess( new PublishSuccessArgs() ) );
    }

    public void Disconnect( DisconnectArgs args )
    {
      lock( s_subscribers )
      {
        foreach( var subscribers in s_subscribers.Values )
        {
          subscribers.RemoveAll( s => s.Key == this );
        }
      }
      m_state = ClientState.Disconnected;
      Dispatch( () => args.OnSuccess( new DisconnectSuccessArgs() ) );
    }

    private string HubKey( string channel )
    {
      return m_args.RequestUrl + "|" + channel;
    }

    private static Exception NotConnected()
    {
      return new InvalidOperationException( "The client is not connected." );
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
