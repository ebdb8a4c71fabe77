using Nortenia.MessagingInterfaces;

namespace Nortenia.MessagingFramework
{
    /// <summary>
    /// Implementations must be safe to call from many threads. Dequeue returns null rather than
    /// blocking when empty, and Requeue puts a message back at the head.
    /// </summary>
    public interface IMessageQueue<T> where T : class
    {
        ///<summary>
        /// The name of the queue used mainly for debugging purposes
        ///</summary>
        string Name { get; }

        ///<summary>
        /// The number of messages currently in the queue
        ///</summary>
        int Count { get; }

        ///<summary>
        /// The action for enqueuing messages.
        ///</summary>
        void Enqueue(Message<T> message);

        ///<summary>
        /// The action for requeuing messages, e.g. placing them back at the
        /// front of the queue.
        ///</summary>
        void Requeue(Message<T> message);

        ///<summary>
        /// Dequeue whatever is at the front of the queue or return null if queue is empty
        ///</summary>
        Message<T> Dequeue();
    }
}
