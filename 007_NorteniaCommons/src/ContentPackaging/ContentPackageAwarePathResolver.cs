/*
 * Lets path resolution step into zip packages: a directory segment such as maps resolves to a
 * maps.zip file in the current directory, opened as a new package on every call. If that archive
 * has a top-level maps folder, that folder is returned, otherwise the archive root. File segments
 * resolve only to files whose Exists is true; anything else yields null.
 */
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.Commons.ContentPackaging
{
	public class ContentPackageAwarePathResolver : IPathResolver
	{
		public IDirectoryInfo ResolveDirectoryPath(IDirectoryInfo currentDir, string nextPathSegment)
		{
			IFileInfo packageZipFile;
			if (currentDir.HasFile(nextPathSegment + ".zip", out packageZipFile))
			{
				string name = nextPathSegment;
				ContentPackage package = new ContentPackage(packageZipFile, name);
				//Mount the root of the inner directory structure if it contains an equally name directory
				IDirectoryInfo innerDir = package.GetDirectory("/" + name);
				if (innerDir.Exists)
				{
					return innerDir;
				}
				else
				{
					return package.GetDirectory("/");
				}
			}
			else
			{
				return null;
			}
		}

		public IFileInfo ResolveFilePath(IDirectoryInfo currentDir, string nextPathSegment)
		{
			IFileInfo file = currentDir.GetFile(nextPathSegment);
			if (file != null &&
			    file.Exists)
			{
				return file;
			}
			else
			{
				return null;
			}
		}
	}
}
