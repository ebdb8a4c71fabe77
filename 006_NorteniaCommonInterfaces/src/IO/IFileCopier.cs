/*
 * Copies a file or subdirectory between directories, and creates target directories.
 */
namespace Nortenia.CommonInterfaces.IO
{
	public interface IFileCopier
	{
		void CopyFile ( string sourceDir, string targetDir, string filename );
		void CopyDirectory ( string sourceDir, string targetDir, string subdir );
		void CreateDirectory ( string targetDir );
	}
}
