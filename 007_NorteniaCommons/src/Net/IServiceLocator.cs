/*
 * Resolves a named service to a typed interface, optionally reporting a URL through an out
 * parameter, and offers Refresh.
 */
namespace Nortenia.Commons.Net
{
	public interface IServiceLocator
	{
		InterfaceT GetService<InterfaceT>(string serviceName) where InterfaceT : class;
		InterfaceT GetService<InterfaceT>(string serviceName, out string url) where InterfaceT : class;

		void Refresh();
	}
}
