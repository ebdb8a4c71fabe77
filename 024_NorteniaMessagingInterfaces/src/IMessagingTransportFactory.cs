/*
 * Creates message transports for one payload type, taking no arguments.
 */
namespace Nortenia.MessagingInterfaces
{
  public interface IMessagingTransportFactory<T>
    where T : class
  {
    IMessageTransport<T> Create();
  }
}
