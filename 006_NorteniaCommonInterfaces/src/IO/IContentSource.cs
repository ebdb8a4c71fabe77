/*
 * Finds content streams by URI or ContentSpec; one overload also sets existsButIsDifferent.
 */
using System.IO;

namespace Nortenia.CommonInterfaces.IO
{
	public interface IContentSource
	{
		Stream Find(string uri);
		Stream Find(ContentSpec spec);
		Stream Find(ContentSpec spec, out bool existsButIsDifferent); 
	}
}
