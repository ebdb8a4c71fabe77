using System;
using Nortenia.MessagingInterfaces;
using Nortenia.Commons.Util;
using Nortenia.Commons.EventHandling;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CommonInterfaces;

namespace Nortenia.MessagingFramework
{
    /// <summary>
    /// A messaging session communicates with a remote host or some other object
    /// via messages that are wrapped up and sent. The session is a single bi-directional 
    /// channel between two different objects that both implement the IMessagingSessionBuilder
    /// and IMessageSink interfaces.
    /// </summary>
    public class MessagingSession<T> : 
        IMessagingSession<T>, 
        IMessageSink<T>
        where T : class
    {
        private readonly string m_id;
        private readonly IMessageTransport<T> m_messageTransport;
        private readonly MessageChannel<T> m_messageChannel;
        private readonly LogHelper m_logger;

        public event EventHandler<ObjectEventArgs<ConnectionState>> ConnectionStateChanged;
        public event EventHandler<ObjectEventArgs<Message<T>>> MessageReceived;
        public event EventHandler<ErrorEventArgs> EncounteredTransportError;

        ///<summary>
        /// Constructor to create the messaging session. Takes the specific implementations of 
        /// IMessageTransport and IMessageSink that should be used for the channel constructed
        /// with this session.
        ///</summary>
        public MessagingSession(IMessageTransport<T> messageTransport, 
                                IMessageSink<T> incomingMessageHandler)
        {
            this.m_logger = new LogHelper("Nortenia.MessagingFramework.MessagingSession");
            // A fresh GUID per session means Id differs from ClientId, which the transport
            // supplies.
            this.m_id = Guid.NewGuid().ToString();
            this.m_messageTransport = messageTransport;
            // The incoming handler gets received messages, and outbound messages go back out
            // through this same transport.
            this.m_messageChannel = new MessageChannel<T>("SessionChannel", incomingMessageHandler, messageTransport);
            // The session subscribes to the transport's events and never unsubscribes, so the
            // transport keeps the session alive.
            this.m_messageTransport.ConnectionStateChanged += m_messageTransport_ConnectionStateChanged;
            this.m_messageTransport.ReceivedMessage += m_messageTransport_ReceivedMessage;
            this.m_messageTransport.ErrorEncountered += m_messageTransport_ErrorEncountered;
        }

        private void m_messageTransport_ConnectionStateChanged(object sender, ObjectEventArgs<ConnectionState> e)
        {
            EventUtility.FireEvent(this.ConnectionStateChanged, this, e);
        }

        private void m_messageTransport_ErrorEncountered(object sender, Nortenia.CommonInterfaces.ErrorEventArgs e)
        {
            EventUtility.FireEvent(this.EncounteredTransportError, this, e);
        }

        private void m_messageTransport_ReceivedMessage(object sender, MessageReceivedEventArgs<T> e)
        {
            try
            {
                // Listeners are told before the message is queued. If a listener throws, the
                // message is not queued; the error is only logged.
                EventUtility.FireEventWithObject(this.MessageReceived, e.Channel, e.Message);
                // The message is only enqueued here, so the transport's receive thread returns at
                // once and handling runs on the incoming worker.
                this.m_messageChannel.InboundRemoteSink.Push(e.Message);
            }
            catch (Exception ex)
            {
                this.m_logger.LogErrorFormat(ex, "Error handling received message '{0}' on channel '{1}'.", e.Message.MessageName, e.Channel);
            }
        }

        #region IMessagingSession<T> Members

        ///<summary>
        /// The Client Id of the session at the transport level. This Id maybe different
        /// in different sessions that are linked to the same backend due to the different
        /// network topologies.
        ///</summary>
        public string ClientId 
        {
            get { return this.m_messageTransport.ClientId; }
        }

        ///<summary>
        /// Property that indicates whether the transport associated with the message is connected.
        ///</summary>
        public bool IsConnected
        {
            get { return this.m_messageTransport.IsConnected; }
        }

        ///<summary>
        /// Join the session so that the session is connected via the transport to 
        /// the remote marketplace. Start the channel so that messages will pass 
        /// between local and remote marketplaces via the session until Leave is called.
        ///</summary>
        public void Join(SessionParticipationParams participationParams)
        {   
            //Start the channel first to ensure that the incoming worker is started
            //so that incoming messages can be processed. Otherwise first messages can be missed.
            this.m_messageChannel.Start();
            // The connect is asynchronous, so IsConnected may still be false when Join returns.
            this.m_messageTransport.ConnectAsync(participationParams);
        }

        ///<summary>
        /// Leave the session which disconnects the session and stops the messages being sent
        /// or received via the transport.
        ///</summary>
        public void Leave()
        {
            // Workers are stopped before the disconnect, so nothing is pushed to the transport
            // while it closes; queued outbound messages remain for a later Join.
            this.m_messageChannel.Stop();
            this.m_messageTransport.DisconnectAsync();
        }
        #endregion

        #region IMessageSink<T> Members

        ///<summary>
        /// The id of the session, generated as a new GUID for each session.
        ///</summary>
        public string Id
        {
            get { return this.m_id; }
        }

        ///<summary>
        /// Returns whether the local marketplace is ready to publish to the session,
        /// and to forward messages from the session to the local marketplace
        ///</summary>
        public bool IsReady
        {
            // The outbound sink is always ready, so this is always true.
            get { return this.m_messageChannel.OutboundLocalSink.IsReady; }
        }

        ///<summary>
        /// Message pushed in from the local marketplace an into the session where it should
        /// then be routed to the remote marketplace or other object sitting on the other
        /// end of the session as the case may be.
        ///</summary>
        public void Push(Message<T> message)
        {
            try
            {
                // Errors are logged and swallowed, so the caller never learns that the enqueue
                // failed.
                this.m_messageChannel.OutboundLocalSink.Push(message);
            }
            catch (Exception ex)
            {
                this.m_logger.LogErrorFormat(ex, "Error sending message '{0}' on channel '{1}'.", message.MessageName, message);
            }
        }

        #endregion
    }
}
