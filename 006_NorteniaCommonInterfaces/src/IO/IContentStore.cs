/*
 * Content source that stores a local file under an owner and logical type name and returns its
 * ContentSpec; it also saves, lists, deletes and fetches files, computes file GUIDs, toggles
 * caching and changes root.
 */
using System.Collections.Generic;
using System.IO;

namespace Nortenia.CommonInterfaces.IO
{
	public interface IContentStore : IContentSource
	{
		ContentSpec Store ( string contentOwner, string logicalTypeName, IFileInfo localFile );
		string ComputeFileGuid ( IFileInfo file );

		void Save ( string uri, Stream content );
		IEnumerable<string> List ( string logicalTypeName );

		bool ExistsUnchanged(ContentSpec contentSpec);
		bool Delete ( string uri );
		IFileInfo GetFile ( string logicalTypeName, string id );

		bool IsCachingOn { get; set; }
		void ClearCache ();
		void Cache(string uri, Stream contentToSave);
		void ChangeRootDirectory ( IDirectoryInfo rootDir );
	}
}
