/*
 * Resolves one path segment against a current directory into a directory or file.
 */
namespace Nortenia.CommonInterfaces.IO
{
	public interface IPathResolver
	{
		IDirectoryInfo ResolveDirectoryPath ( IDirectoryInfo currentDir, string nextPathSegment );
		IFileInfo ResolveFilePath ( IDirectoryInfo currentDir, string nextPathSegment );
	}
}
