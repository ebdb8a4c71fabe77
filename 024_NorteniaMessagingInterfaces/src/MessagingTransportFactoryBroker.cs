/*
 * Loads the named assembly and creates the named class through its public parameterless
 * constructor, returning it as a transport factory.
 */
using System.Reflection;
namespace Nortenia.MessagingInterfaces
{
  public class MessagingTransportFactoryBroker<T> : IMessagingTransportFactoryBroker<T> where T : class
  {
    public IMessagingTransportFactory<T> Create( string assemblyName, string className )
    {
      Assembly assembly = Assembly.Load( assemblyName );
      object instance = assembly.CreateInstance( className );
      // Yields null when the class is not found or does not implement the factory interface; a
      // missing assembly throws from Assembly.Load instead.
      var transportFactory = instance as IMessagingTransportFactory<T>;
      return transportFactory;
    }
  }
}
