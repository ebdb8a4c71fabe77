/*
 * Carries string messages over a WebSync client. ConnectAsync stores the participation parameters,
 * rebuilds the table of channel names under the topic, and either subscribes them at once or
 * connects and subscribes on success. Each channel's callbacks move its ChannelState between
 * pending, subscribed and failed, and ConnectionState reads those states to report whether
 * subscriptions are outstanding. Push publishes outgoing messages, wrapped in a one-key JSON
 * object, to category channels, and incoming publications are unwrapped, unpackaged and raised
 * through ReceivedMessage when addressed to this participant. Failures in callbacks are logged and
 * raised as ErrorEncountered.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using FM.WebSync.Core;
using Nortenia.Commons.EventHandling;
using Nortenia.MessagingInterfaces;
using Nortenia.MessagingFramework;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using ErrorEventArgs = Nortenia.CommonInterfaces.ErrorEventArgs;


namespace Nortenia.Messaging.WebSync
{
  /// <summary>
  /// Recipient aliases whose enum names, through ToString, form the last segment of shared channel
  /// names, e.g. /topic/T/Command/All.
  /// </summary>
  internal enum ParticipantAliasEnum
  {
    All,
    Host,
  }


  /// <summary>
  /// Implements a web sync message transport
  /// </summary>
  internal class WebSync3MessageTransport : IMessageTransport<string>
  {
    // Rigamarole to wrap messages in a JSON message.
    private readonly Client m_client;
    /// <summary>
    /// Braces are doubled for string.Format, so a packaged value P becomes {"text":"P"};
    /// HandleIncomingMessage reverses this by splitting on the colon and trimming quotes and
    /// braces.
    /// </summary>
    private const string JsonMessageFormat = "{{\"text\":\"{0}\"}}";

    #region IMessageTransport<string> Member
    ///<summary>
    ///The logger to pass all outgoing and send all incoming messages through.
    ///</summary>
    private readonly IMessageLogger m_messageLogger;
    /// <summary>
    /// Turns a message into the string placed inside the JSON wrapper, and turns that string back
    /// into a message on receipt.
    /// </summary>
    private readonly IMessagePackager<string> m_packager;
    /// <summary>
    /// Null until the first ConnectAsync; Send reuses it to start a reconnect.
    /// </summary>
    private SessionParticipationParams m_participationParams;
    private const string PingMessageName = "PingMessage";
    /// <summary>
    /// Maps each channel name to its state; the same object is locked around table and state
    /// access.
    /// </summary>
    private readonly Dictionary<string, ChannelState> m_subscriptions;
#pragma warning disable 67
    /// <summary>
    /// Raised with the new state when a connect succeeds, when a subscribe callback finds nothing
    /// pending, and when a disconnect succeeds.
    /// </summary>
    public event EventHandler<ObjectEventArgs<ConnectionState>> ConnectionStateChanged;
    /// <summary>
    /// Raised from the connect, stream, subscribe, publish and disconnect failure callbacks with
    /// the WebSync error code and exception.
    /// </summary>
    public event EventHandler<ErrorEventArgs> ErrorEncountered;
    private readonly LogHelper m_logger = new LogHelper( "Nortenia.CyvoBex.Messaging.WebSync3MessageTransport" );
#pragma warning restore 67

    #endregion

#pragma warning disable 1591
    /// <summary>
    /// Builds the client from URL, domain and key without connecting; the channel table stays empty
    /// until ConnectAsync fills it.
    /// </summary>
    public WebSync3MessageTransport( string requestUrl, string webSyncDomain, string webSyncPrivateKey, 
      IMessagingConfig messagingConfig )
    {
      m_messageLogger = new MessageLogger( messagingConfig );
      m_packager = new Base64PropertySetPackager();
      m_client = new Client( new ClientArgs { RequestUrl = requestUrl, DomainName = webSyncDomain, DomainKey = webSyncPrivateKey } );
      m_subscriptions = new Dictionary<string, ChannelState>();
    }


    public bool IsConnected
    {
      // Only reflects the client state, so it can be true while subscriptions are still pending.
      get { return ( null != m_client ) && ( ClientState.Connected == m_client.State ); }
    }


    public string ClientId
    {
      get { return ( null == m_client ) ? null : m_client.ClientId; }
    }


    public bool IsReady
    {
      // Ready means the client is connected and no channel is pending or failed.
      get { return ConnectionState == ConnectionState.ConnectedAndSubscribed; }
    }


    public ConnectionState ConnectionState
    {
      get
      {
        // A Connected client is split by SubscriptionsPending; e.g. one channel left in
        // SubscriptionFailed makes this report ConnectedSubscriptionsPending.
        if ( ( null == m_client ) || ( ClientState.Disconnected == m_client.State ) )
        {
          return ConnectionState.Disconnected;
        }
        else if ( ClientState.Connecting == m_client.State )
        {
          return ConnectionState.Connecting;
        }
        else if ( ClientState.Connected == m_client.State )
        {
          if ( SubscriptionsPending )
          {
            return ConnectionState.ConnectedSubscriptionsPending;
          }
          else
          {
            return ConnectionState.ConnectedAndSubscribed;
          }
        }
        else
        {
          // Reached for any client state other than Disconnected, Connecting or Connected.
          throw new InvalidStateException( "ConnectionState is invalid." );
        }
      }
    }


    public void ConnectAsync( SessionParticipationParams participationParams )
    {
      // Stored first because InitializeSubscriptions and ChannelName read the topic and
      // participant identity from it.
      m_participationParams = participationParams;

      // Rebuilds the channel table before the connection checks, so it follows the latest
      // parameters even when already connected, and subscribes the new table then.
      InitializeSubscriptions();

      // An existing connection only needs the rebuilt table subscribed.
      if ( IsConnected )
      {
        SubscribeToChannels();
        return;
      }
      // A connect already underway subscribes whatever the table holds when its success callback
      // runs, which is the table just rebuilt, so no second Connect is started.
      if ( ConnectionState == ConnectionState.Connecting )
      {
        return;
      }
          
      m_logger.LogDebugFormat( "Connecting to topic {0} at {1}.", participationParams.Topic, m_client.RequestUrl );
      m_client.Connect( new ConnectArgs
                              {
                                StayConnected = true,
                                OnSuccess = args => 
                                  { 
                                    // A first connect subscribes every channel; a reconnect marks
                                    // them all ResubscriptionPending, so ConnectionState reports
                                    // pending until each channel's subscribe success callback,
                                    // which logs it as a resubscription, sets it back to
                                    // Subscribed.
                                    if ( !args.IsReconnect )
                                    {
                                      SubscribeToChannels();
                                    }
                                    else
                                    {
                                      ExpectResubscription();
                                    }
                                    string status = args.IsReconnect ? "Reconnected" : "Connected";
                                    m_logger.LogInfoFormat( "{0} to WebSync! Latency: {1}", status, args.Latency );
                                    // Always reports pending here; ConnectedAndSubscribed is
                                    // raised later by the subscribe callback that leaves nothing
                                    // pending.
                                    EventUtility.FireEventWithObject( ConnectionStateChanged, this, ConnectionState.ConnectedSubscriptionsPending ); 
                                  },
                                OnFailure = args => 
                                  { 
                                    var action = args.IsReconnect ? "reconnect" : "connect";
                                    string message = StringUtility.SafeFormat( "Could not {0}. ErrorCode={1}. Latency={2}",
                                      action, args.ErrorCode, args.Latency );
                                    m_logger.LogError( message , args.Exception );
                                    EventUtility.FireEvent( ErrorEncountered, this, 
                                      new ErrorEventArgs( message, args.ErrorCode, args.Exception ) ); 
                                  },
                                OnStreamFailure = args => 
                                  { 
                                    // Only reports the loss; channel states are left as they are.
                                    var status = args.WillReconnect 
                                      ? "Connection to server lost, reconnecting..." 
                                      : "Connection to server lost permanently.";
                                    string message = 
                                      StringUtility.SafeFormat( "{0}. ErrorCode={1}. Latency={2}", status, args.ErrorCode, args.Latency );
                                    m_logger.LogError( message, args.Exception );
                                    EventUtility.FireEvent( ErrorEncountered, this, 
                                      new ErrorEventArgs( message, args.ErrorCode, args.Exception ) ); 
                                  }
                              } );
    }


    /// <summary>
    /// Keeps SubscriptionsPending true until each channel's success callback marks it Subscribed
    /// again.
    /// </summary>
    private void ExpectResubscription()
    {
      foreach ( string key in m_subscriptions.Keys )
      {
        m_subscriptions[key].SubscriptionState = SubscriptionState.ResubscriptionPending;
      }
    }


    /// <summary>
    /// Clears and refills the channel table: every category but Unknown gets an All channel and
    /// one for this participant's id, plus Command, Query and Event Host channels when hosting.
    /// </summary>
    private void InitializeSubscriptions()
    {
      lock ( m_subscriptions )
      {
        // Every entry is replaced with a fresh NotYetSubscribed state, so channels from an earlier
        // topic or identity cannot keep SubscriptionsPending true.
        m_subscriptions.Clear();

        // Always subscribe to the "all" channels
        AddChannel( MessageCategoryEnum.Command, ParticipantAliasEnum.All );
        // With topic T and participant id P this adds /topic/T/Command/P next to
        // /topic/T/Command/All.
        AddChannel( MessageCategoryEnum.Command, m_participationParams.ParticipantIdentity.Id );
        AddChannel( MessageCategoryEnum.Query, ParticipantAliasEnum.All );
        AddChannel( MessageCategoryEnum.Query, m_participationParams.ParticipantIdentity.Id );
        AddChannel( MessageCategoryEnum.Event, ParticipantAliasEnum.All );
        AddChannel( MessageCategoryEnum.Event, m_participationParams.ParticipantIdentity.Id );

        // If we are the host then subscribe to the host channel
        if ( m_participationParams.IsHost )
        {
          AddChannel( MessageCategoryEnum.Command, ParticipantAliasEnum.Host );
          AddChannel( MessageCategoryEnum.Query, ParticipantAliasEnum.Host );
          AddChannel( MessageCategoryEnum.Event, ParticipantAliasEnum.Host );
        }

        // Messages are published under their own category, so every category gets its All and
        // participant channels.
        foreach ( MessageCategoryEnum category in Enum.GetValues( typeof( MessageCategoryEnum ) ) )
        {
          // Names already added above get a fresh ChannelState under the same key, so the table
          // holds no duplicates.
          if ( MessageCategoryEnum.Unknown != category )
          {
            AddChannel( category, ParticipantAliasEnum.All );
            AddChannel( category, m_participationParams.ParticipantIdentity.Id );
          }
        }
      }
    }


    private void AddChannel( MessageCategoryEnum messageCategory, ParticipantAliasEnum aliasEnum )
    {
      AddChannel( ChannelName( messageCategory, aliasEnum ) );
    }


    private void AddChannel( MessageCategoryEnum messageCategory, string participantId )
    {
      AddChannel( ChannelName( messageCategory, participantId ) );
    }


    private void AddChannel( string channelName )
    {
      // The indexer overwrites an existing key, so adding a name twice resets its state instead of
      // throwing as Dictionary.Add would.
      m_subscriptions[channelName] = new ChannelState( channelName );
    }


    /// <summary>
    /// True if any channel is SubscriptionPending, ResubscriptionPending or SubscriptionFailed;
    /// NotYetSubscribed and Subscribed count as settled, and an empty table gives false.
    /// </summary>
    protected bool SubscriptionsPending
    {
      get 
      { 
        lock ( m_subscriptions )
        {
          foreach( ChannelState channelState in m_subscriptions.Values )
          {
            if ( channelState.SubscriptionState == SubscriptionState.ResubscriptionPending  ||
              channelState.SubscriptionState == SubscriptionState.SubscriptionPending ||
               channelState.SubscriptionState == SubscriptionState.SubscriptionFailed )
            {
              return true;
            }
          }
        }
        return false;
      }
    }


    // Create all the different channel names that we need to subscribe to, one per message category/recipient list
    private string ChannelName( MessageCategoryEnum messageCategory, ParticipantAliasEnum recipient )
    {
      return ChannelName( messageCategory, recipient.ToString() );
    }


    private string ChannelName( MessageCategoryEnum messageCategory, string recipient )
    {
      // E.g. topic Room1, category Event and recipient Host give /topic/Room1/Event/Host; Send and
      // the subscriptions build names through this same method, so a publish lands on the matching
      // subscription.
      return string.Format( "/topic/{0}/{1}/{2}", m_participationParams.Topic, messageCategory, recipient );
    }


    private void SubscribeToChannels()
    {
      // Marks each channel pending and issues its Subscribe; the callbacks run later as each one
      // completes, each bound to its own channel name.
      m_logger.LogDebugFormat( "Subscribing to channels on topic '{0}'.", m_participationParams.Topic );
      
      lock ( m_subscriptions )
      {
        foreach ( string channel in m_subscriptions.Keys )
        {
          lock ( m_subscriptions )
          {
            // Set before the call while the table lock is held, so a result reported for this
            // channel is never overwritten with SubscriptionPending afterward.
            m_subscriptions[channel].SubscriptionState = SubscriptionState.SubscriptionPending;
          }

          m_client.Subscribe( new SubscribeArgs
            {
              Channel = channel,
              OnSuccess = args =>
              {
                bool allSubscribed;
                lock (m_subscriptions)
                {
                  m_subscriptions[channel].SubscriptionState = SubscriptionState.Subscribed;
                  // Read under the same lock as the update; Monitor locks are reentrant, so the
                  // property's own lock does not block. Only the callback that leaves no channel
                  // pending or failed raises ConnectedAndSubscribed.
                  allSubscribed = !SubscriptionsPending;
                }
                var status = args.IsResubscribe ? "Resubscribed" : "Subscribed";
                m_logger.LogInfoFormat("{0} to channel '{1}'.",
                                       status, channel );
                //Could have reconnected but not yet finished subscribing.
                if (allSubscribed)
                {
                  m_logger.LogDebug("All subscriptions complete!");
                  EventUtility.FireEventWithObject(ConnectionStateChanged, 
                                                   this, 
                                                   ConnectionState.ConnectedAndSubscribed);
                }
              },
              OnFailure = args => 
                { 
                  var action = args.IsResubscribe ? "resubscribe" : "subscribe";
                  string message = StringUtility.SafeFormat( "Failed to {0} to channel '{1}'. ErrorCode = {2}", 
                    action, channel,  args.ErrorCode  );
                  m_logger.LogError( message, args.Exception );
                  lock (m_subscriptions)
                  {
                    // A failed channel counts as pending, so ConnectedAndSubscribed is not raised
                    // while it stays failed.
                    m_subscriptions[channel].SubscriptionState = SubscriptionState.SubscriptionFailed;
                  }
                  EventUtility.FireEvent( ErrorEncountered, this, 
                    new ErrorEventArgs( message, args.ErrorCode, args.Exception ) ); 
                },
              OnReceive = args => HandleIncomingMessage( args.DataJson, args.Channel, args.PublishingClient )
            } );          
        }
      }
    }

    
    private void HandleIncomingMessage( string dataJson, string channel, PublishingClient publishingClient )
    {
      // Workaround for the packaging/unpackaging between the WebSync and the UnknownMessageParticipant side      
      // dataJson looks like {"text":"<<message content>>"}
      string[] textJson = dataJson.Split( new []{ ':' } );
      // E.g. {"text":"abc"} splits into {"text" and "abc"}, and trimming quotes and braces from
      // the second part leaves abc; any count of colons other than one throws.
      if ( textJson.Length != 2 )
      {
        throw new InvalidDataException( "Expected JSON key-value pair delimited by colon.  Received: " + dataJson );
      }
      string value = textJson[1].Trim( new[] { '\'', '"', '}', '{' } );

      Message<string> message = m_packager.Unpackage( value );

      // Filter out the ping messages
      if ( message.MessageName != PingMessageName )
      {
        // Pings are only kept out of this debug line; they still pass through the checks below and
        // can raise ReceivedMessage.
        m_logger.LogDebugFormat( "Received message {0} on channel {1} from participant {2}, client {3}.", 
          message.MessageName, channel, message.Sender, publishingClient.Id );
      }
      
      // The server hands a client's own publish back to it too; what this participant sent, it has
      // already applied.
      if ( Equals( publishingClient.Id, ClientId ) )
      {
        return;
      }

      // Logged before the recipient check, so a message that fails it is still recorded as
      // incoming.
      m_messageLogger.LogIncoming( message );
      
      // Delivery needs IsToAll or an exact match of this participant's id in RecipientList; the
      // channel name plays no part here.
      if ( message.IsToAll || Array.Exists<string>(message.RecipientList, 
          (s) => Object.Equals(s, m_participationParams.ParticipantIdentity.Id ) ) )
      {
        message.RecordReceipt();
        EventUtility.FireEvent( ReceivedMessage, this,
          new MessageReceivedEventArgs<string>( message, channel ) );
      }
    }

    
    public void DisconnectAsync()
    {
      // Returns at once; the outcome arrives through the callbacks. The channel table is kept, and
      // a later ConnectAsync rebuilds it anyway.
      m_client.Disconnect( new DisconnectArgs
                           {
                             OnFailure = args => 
                               { 
                                 string message = StringUtility.SafeFormat( "Failed to disconnect from WebSync: {0}",
                                   args.Exception );
                                 m_logger.LogError( message );
                                 EventUtility.FireEvent( ErrorEncountered, this, 
                                   new ErrorEventArgs( message, args.ErrorCode, args.Exception ) ); 
                               },
                             OnSuccess = args => 
                               { 
                                 m_logger.LogInfo( "Disconnected from WebSync successfully."  );
                                 EventUtility.FireEventWithObject( ConnectionStateChanged, this, ConnectionState.Disconnected );
                               }
                           } );
    }


    #region IMessageSink<string> Members
    public void Push( Message<string> message )
    {
      // Logged once, then published once per target: a to-all message goes to its category's All
      // channel, otherwise recipients A and B produce two publishes, and an empty recipient list
      // publishes nothing.
      m_messageLogger.LogOutgoing( message );

      // Package it up into a channel, then send to each channel
      if ( message.IsToAll )
      {
        Send( message, ParticipantAliasEnum.All.ToString() );
      }
      else
      {
        foreach( string recipient in message.RecipientList )
        {
          Send( message, recipient );
        }
      }
    }


    /// <summary>
    /// When disconnected this throws after possibly starting a reconnect, so nothing is queued and
    /// the caller must push again; in Push, that also stops the remaining recipients. When
    /// connected, the publish is asynchronous and failures surface only through ErrorEncountered.
    /// </summary>
    private void Send( Message<string> message, string recipient )
    {
      // If not connected, throw an exception
      if ( !IsConnected )
      {
        // Reconnect if we can
        if ( null != m_participationParams )
        {
          // ConnectAsync starts no second Connect while one is underway, so repeated failed sends
          // do not stack connects.
          ConnectAsync( m_participationParams );
        }
        throw new MessageDeliveryException( "Not connected." );
      }

      // Built from this transport's own topic, so sender and receiver must share it for the
      // channel names to match.
      string channelName = ChannelName( message.Category, recipient );
      string packaged = m_packager.Package( message );
      
      m_client.Publish( new PublishArgs
                        {
                          Channel = channelName,
                          // Wrap the message in JSON.
                          DataJson = String.Format( JsonMessageFormat, packaged ),
                          OnSuccess = args =>
                            {
                              // Filter out the ping messages
                              if ( message.MessageName != PingMessageName )
                              {
                                m_logger.LogDebugFormat( "Successfully published message to channel {0}. MessageId={1}, MessageName={2}", 
                                  channelName, message.Id, message.MessageName );
                              }
                            },
                          OnFailure = args =>
                            {
                              string exceptionMessage = StringUtility.SafeFormat( "Failed to publish message to channel {0}. MessageId={1}, MessageName={2}",
                                channelName, message.Id, message.MessageName );
                              m_logger.LogError( exceptionMessage, args.Exception );
                              EventUtility.FireEvent( ErrorEncountered, this, 
                                new ErrorEventArgs( exceptionMessage, args.ErrorCode, args.Exception ) ); 
                            }
                        });
    }
    #endregion


    #region IMessageSource<string> Members
    /// <summary>
    /// Raised from the receive callback after RecordReceipt, with the message and the channel it
    /// arrived on.
    /// </summary>
    public event EventHandler<MessageReceivedEventArgs<string>> ReceivedMessage;

    #endregion

#pragma warning restore 1591
  }
}
