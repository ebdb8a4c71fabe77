/*
 * Builds a session over a given transport and hands incoming messages to a separate sink.
 */
namespace Nortenia.MessagingInterfaces
{
  public interface IMessagingSessionFactory<T> where T : class
  {
    IMessagingSession<T> Create( IMessageTransport<T> transport, IMessageSink<T> incomingMessageHandler );
  }
}
