/*
 * Maps logical directory names to physical IDirectoryInfo objects and answers file, subdirectory
 * and existence queries by logical path; IPathResolver instances can be added, and directory
 * lookups can create missing directories or start elsewhere.
 */
namespace Nortenia.CommonInterfaces.IO
{
	/// <summary>
	/// A VFS to be used for resolving relative file paths.
	/// </summary>
	public interface IVirtualFileSystem
	{
		void AddMappedDir ( string logical, IDirectoryInfo physical );
		IFileInfo[] GetFiles ( string logicalPath );
		IDirectoryInfo[] GetSubdirectories ( string logicalPath );
		IDirectoryInfo GetDirectory ( string logicalPath );
		IDirectoryInfo GetDirectory ( string logicalPath, bool createIfNotExists );
		IFileInfo GetFile ( string logicalPath );
		bool Exists ( string logicalPath );
		IDirectoryInfo RequireDirectory ( string logicalPath );

		void AddResolver(IPathResolver resolver);
		IDirectoryInfo GetDirectory ( string path, IDirectoryInfo startingPoint, bool createIfNotExists );
	}
}
