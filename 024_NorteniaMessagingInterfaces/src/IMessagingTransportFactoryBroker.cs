/*
 * Yields a transport factory named by assembly and class name strings.
 */
namespace Nortenia.MessagingInterfaces
{
  public interface IMessagingTransportFactoryBroker<T>
    where T : class
  {
    IMessagingTransportFactory<T> Create( string assemblyName, string className );
  }
}
