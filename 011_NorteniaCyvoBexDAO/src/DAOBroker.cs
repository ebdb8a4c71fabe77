/*
 * Static settable slots through which the shared DAO and resource store are published and read.
 */
using Nortenia.CommonInterfaces;
using Nortenia.Commons.IO;

namespace Nortenia.CyvoBex.DAO
{
	public class DAOBroker
	{
		public static ICyvoBexDAO CyvoBexDAO { get; set; }
		public static IResourceStore ResourceStore { get; set; }
	}
}
