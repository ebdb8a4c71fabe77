/*
 * Builds a service object from settings supplied through a PropertyReader.
 */
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Net
{
	public interface IServiceFactory
	{
		object CreateServiceInstance(PropertyReader configReader);
	}
}
