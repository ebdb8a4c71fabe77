using System.Collections.Generic;
using Nortenia.MessagingInterfaces;

namespace Nortenia.MessagingFramework
{
    ///<summary>
    /// It is called Message Queue for want of a better name but this is actually 
    /// a deque otherwise known as a double ended queue. Messages can be enqueued at both
    /// ends so that if processing of a particular queue item fails the queue item
    /// can be put back on the head of the queue to ensure that it remains in
    /// a ready state should processing become available again.
    ///</summary>
    public class MessageQueue<T> : IMessageQueue<T>
        where T : class
    {
        private readonly string m_name;
        /// <summary>
        /// This is a linked list so that Requeue can put a message back at the head in constant
        /// time; every access to it is guarded by a lock on the list itself.
        /// </summary>
        private readonly LinkedList<Message<T>> m_queue = new LinkedList<Message<T>>();

        ///<summary>
        /// Constructor for message queue passes the queue name.
        ///</summary>
        public MessageQueue(string name)
        {
            this.m_name = name;
        }

        /// <summary>
        /// The name of the queue exposed for debugging purposes.
        /// </summary>
        public string Name
        {
            get { return this.m_name; }
        }

        /// <summary>
        /// Returns the number of messages currently in the queue.
        /// </summary>
        public int Count
        {
            get
            {
                lock (m_queue)
                {
                    return m_queue.Count;
                }
            }
        }

        /// <summary>
        /// Exposes the textual name of the queue.
        /// </summary>
        public override string ToString()
        {
            return this.m_name;
        }

        ///<summary>
        /// Enqueue a message onto the queue and record the fact that it was
        /// queued for debugging purposes.
        ///</summary>
        public void Enqueue(Message<T> message)
        {
            lock (m_queue)
            {
                m_queue.AddLast(message);
            }
            // The enqueue is recorded outside the lock, so the message may already have been
            // dequeued by another thread when it is recorded.
            message.RecordEnqueue(this.m_name);
        }

        ///<summary>
        /// Requeue a message to the front of the queue to ensure that it
        /// is processed ASAP when processing become available.
        ///
        /// It is used when the sender of the message can't process the message
        /// for some unknown reason - probably it is not ready to process the
        /// message.
        ///</summary>
        public void Requeue(Message<T> message)
        {
            lock (m_queue)
            {
                // The head is used so the failed message is retried before newer ones and order is
                // kept as far as possible.
                m_queue.AddFirst(message);
            }
            message.RecordRequeue(this.m_name);
        }

        ///<summary>
        /// Dequeue whatever is at the front of the queue or return null if queue is empty
        ///</summary>
        public Message<T> Dequeue()
        {
            Message<T> message = null;
            lock (m_queue)
            {
                if (m_queue.Count > 0)
                {
                    var info = m_queue.First;
                    if (info != null)
                    {
                        message = info.Value;
                        // The node value is cleared before removal so the detached node holds no
                        // reference to the message.
                        info.Value = null;
                        m_queue.RemoveFirst();
                    }
                }
            }
            // An empty queue returns null without recording anything; the worker treats null as
            // "nothing to do".
            if (message != null)
            {
                message.RecordDequeue(this.m_name);
            }
            return message;
        }
    }
}
