using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.MessagingInterfaces;

namespace Nortenia.MessagingFramework
{
    /// <summary>
    /// Enqueues all incoming messages.
    /// </summary>
    public class EnqueueingMessageSink<T> : IMessageSink<T>
        where T : class
    {
        private readonly IMessageQueue<T> m_queue;

        ///<summary>
        /// Constructor for EnqueueingMessageSink takes as a parameter a message queue
        /// for messages that will be passed onto.
        ///</summary>
        public EnqueueingMessageSink(IMessageQueue<T> queue)
        {
            // The queue is shared with the worker that drains it, so this sink only adds and never
            // removes.
            this.m_queue = queue;
        }

        /// <summary>
        /// In the case of an EnqueueingMessageSink this should always return true. As a simple 
        /// message queue has no capacity issue and allows indefinite queueing, it should always be ready.
        /// </summary>
        public bool IsReady
        {
            // Always ready, because the queue below has no bound; the back pressure comes from the
            // worker reading this queue.
            get { return true; }
        }

        /// <summary>
        /// Enqueue a message by passing it onto the contained queue.
        /// </summary>
        /// <param name="message">The message to be queued.</param>
        public void Push(Message<T> message)
        {
            // This runs on the caller's thread and returns at once; delivery happens later on the
            // worker thread.
            this.m_queue.Enqueue(message);
        }
    }
}
