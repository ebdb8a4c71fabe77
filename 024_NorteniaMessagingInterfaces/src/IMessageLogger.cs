/*
 * Receives incoming and outgoing messages of any payload type for logging.
 */
namespace Nortenia.MessagingInterfaces
{
  public interface IMessageLogger
  {
    void LogIncoming<T>( Message<T> message ) where T : class;
    void LogOutgoing<T>( Message<T> message ) where T : class;
  }
}
