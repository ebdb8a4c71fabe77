/*
 * Directory abstraction that lists and looks up child files and directories, with Has overloads
 * returning the match through an out parameter, plus creation, deletion, file count and parent.
 */
namespace Nortenia.CommonInterfaces.IO
{
	public interface IDirectoryInfo : IFileSystemInfo
	{
		IDirectoryInfo[] GetDirectories ();
		IFileInfo[] GetFiles ();
		IFileInfo GetFile ( string name );
		bool HasFile ( string name, out IFileInfo file );
		bool HasFile(string name);
		IDirectoryInfo GetDirectory ( string name );
		bool HasDirectory ( string name, out IDirectoryInfo dir );
		bool HasDirectory ( string name );

		void Create ();
		IDirectoryInfo CreateSubdirectory ( string subdirName );

		void DeleteFile ( string name );
		/// <summary>
		/// Called without an argument, Delete defaults to recursive.
		/// </summary>
		void Delete ( bool recursive = true );
		int FileCount { get; }

		IDirectoryInfo Parent { get; }
	}
}
