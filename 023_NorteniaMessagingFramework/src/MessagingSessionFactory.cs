using Nortenia.MessagingInterfaces;

namespace Nortenia.MessagingFramework
{
    ///<summary>
    /// Provides a session factory that can wire up a session to a transport.
    ///</summary>
    public class MessagingSessionFactory<T> : IMessagingSessionFactory<T>
        where T : class
    {
        public IMessagingSession<T> Create(IMessageTransport<T> transport, IMessageSink<T> incomingMessageHandler)
        {
            // Each call builds a new session with its own channel and worker threads.
            return new MessagingSession<T>(transport, incomingMessageHandler);
        }
    }
}
