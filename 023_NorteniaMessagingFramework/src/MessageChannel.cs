using System;
using Nortenia.MessagingInterfaces;
using Nortenia.Commons.Util;

namespace Nortenia.MessagingFramework
{
    /// <summary>
    /// MessageChannel is a single bi-directional channel between two different 
    /// objects that both implement the IMessagingSessionBuilder and IMessageSink
    /// interfaces.
    /// </summary>
    public class MessageChannel<T> 
        where T : class
    {
        /// <summary>
        /// This sets how long the worker waits before polling again after it finds the sink busy or
        /// the queue empty.
        /// </summary>
        private readonly TimeSpan m_waitBetweenMessagePulls = TimeSpanUtility.Milliseconds(500);
        private readonly string m_channelName;
        private readonly EnqueueingMessageSink<T> m_inboundQueueSink;
        private readonly EnqueueingMessageSink<T> m_outboundQueueSink;
        private readonly IMessageQueue<T> m_incomingQueue;
        private readonly IMessageQueue<T> m_outgoingQueue;
        private readonly TransferWorker<T> m_incomingWorker;
        private readonly TransferWorker<T> m_outgoingWorker;

        ///<summary>
        /// Constructor for the MessageChannel. Takes the name of the channel as a parameter
        /// as well as the IMessageSink implementation that should be used to pass inbound
        /// messages to, and the IMessageSink that should be used to pass outbound messages to.
        ///</summary>
        public MessageChannel(string channelName, 
                              IMessageSink<T> inboundLocalSink, 
                              IMessageSink<T> outboundRemoteSink)
        {
            // Each direction is a queue plus a worker. Producers only enqueue, and the worker
            // alone pushes into the real sink, so a slow sink never blocks the producer.
            this.m_channelName = channelName;
            this.m_incomingQueue = new MessageQueue<T>(this.m_channelName + "IncomingQueue");
            this.m_inboundQueueSink = new EnqueueingMessageSink<T>(this.m_incomingQueue);
            this.m_incomingWorker = new TransferWorker<T>(
                this.m_channelName + "IncomingWorker",
                this.m_incomingQueue,
                this.m_waitBetweenMessagePulls,
                inboundLocalSink);

            // The outgoing worker drains into the remote sink, which is the transport when the
            // channel is built by a session.
            this.m_outgoingQueue = new MessageQueue<T>(this.m_channelName + "OutgoingQueue");
            this.m_outboundQueueSink = new EnqueueingMessageSink<T>(this.m_outgoingQueue);
            this.m_outgoingWorker = new TransferWorker<T>(
                this.m_channelName + "OutgoingWorker",
                this.m_outgoingQueue,
                this.m_waitBetweenMessagePulls,
                outboundRemoteSink);
        }

        ///<summary>
        /// Start the transfer of messages from the queues to the sinks.
        ///</summary>
        public void Start()
        {
            // Outgoing is started first so locally queued messages are sent as soon as possible.
            this.m_outgoingWorker.Start();
            //Start the incoming last since it is rarely used in the client handlers
            //and thus slows down the startup of the system.
            this.m_incomingWorker.Start();
        }

        ///<summary>
        /// Stop the transfer of messages through the channel. This will cease messages passing
        /// through but will not clear any queues in the system.
        ///</summary>
        public void Stop()
        {
            // Both workers are stopped synchronously, so no push is in flight once this returns.
            // Queued messages stay and resume on the next Start.
            this.m_outgoingWorker.StopSync();
            this.m_incomingWorker.StopSync();
        }

        /// <summary>
        /// Access the sink to which messages received from the remote end should be pushed.
        /// Messages pushed onto this sink are queued in the incoming queue from where they
        /// are later pushed onto the inbound local sink.
        /// </summary>
        public IMessageSink<T> InboundRemoteSink
        {
            get { return this.m_inboundQueueSink; }
        }

        ///<summary>
        /// Access to the sink by which messages should be sent. This sink will queue the messages
        /// and later the queued messages will be pulled off and sent via the session.
        ///</summary>
        public IMessageSink<T> OutboundLocalSink
        {
            get { return this.m_outboundQueueSink; }
        }
    }
}
