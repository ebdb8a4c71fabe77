/*
 * Content source that also stores string or stream content by URI and clears.
 */
using System.IO;

namespace Nortenia.CommonInterfaces.IO
{
	public interface IContentCache : IContentSource
	{
		void Store ( string uri, string content );
		void Store ( string uri, Stream content );
		void Clear ();
	}
}
