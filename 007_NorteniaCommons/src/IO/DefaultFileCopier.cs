using System;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.IO;

namespace Nortenia.Commons.IO
{
  /// <summary>
  /// Utility to copy files and directories.
  /// </summary>
  public class DefaultFileCopier : IFileCopier
  {
    readonly Lazy<Microsoft.VisualBasic.MyServices.FileSystemProxy> m_fileSystem = new Lazy<Microsoft.VisualBasic.MyServices.FileSystemProxy>(
      () => new Microsoft.VisualBasic.Devices.Computer().FileSystem);

    /// <summary>
    /// Get directory at <code>path</code>, creating it if <c>createIfNotExists</c> is <code>true</code>.
    /// </summary>
    /// <param name="path">Path of directory.</param>
    /// <param name="createIfNotExists">True to create directory if it does not exist.</param>
    /// <returns>Directory.</returns>
    public IDirectoryInfo GetDirectory(string path, bool createIfNotExists)
    {
      var directoryInfo = new PhysicalDirectoryInfo(path);
      // Non-short-circuit '&' is used, but both sides are plain booleans, so the result matches
      // '&&'.
      if (!directoryInfo.Exists & createIfNotExists)
      {
        directoryInfo.Create();
      }
      return directoryInfo;
    }

    /// <summary>
    /// Copies a file from <code>sourceDir</code> to <code>targetDir</code> using the filename <code>filename</code>.
    /// </summary>
    public void CopyFile(String sourceDir, String targetDir, String filename)
    {
      // Errors are logged and swallowed, so a failed copy does not stop the caller; all dialogs
      // are shown and a user cancel does nothing.
      SafeInvoker
        .LogAndContinueOnError(
        () => Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(Path.Combine(sourceDir, filename), Path.Combine(targetDir, filename),
                                          UIOption.AllDialogs, UICancelOption.DoNothing),
        () => string.Format("Copying {0} from {1} to {2}", filename, sourceDir, targetDir));
    }

    /// <summary>
    /// Copies a directory from <code>sourceDir</code> to <code>targetDir</code> using the directory name <code>subdir</code>.
    /// </summary>
    public void CopyDirectory(String sourceDir, String targetDir, String subdir)
    {
      SafeInvoker
        .LogAndContinueOnError(
        () => m_fileSystem.Value.CopyDirectory(Path.Combine(sourceDir, subdir), Path.Combine(targetDir, subdir),
                                               UIOption.AllDialogs, UICancelOption.DoNothing),
        () => string.Format("Copying {0} from {1} to {2}", subdir, sourceDir, targetDir));
    }

    /// <summary>
    /// Create Directory
    /// </summary>
    public void CreateDirectory(String targetDir)
    {
      SafeInvoker
        .LogAndContinueOnError(() =>
                               {
                                 // Creating the proxy on first use keeps the Visual Basic Computer
                                 // object out of code paths that never copy.
                                 Microsoft.VisualBasic.MyServices.FileSystemProxy proxy = m_fileSystem.Value;
                                 if (!proxy.DirectoryExists(targetDir))
                                 {
                                   proxy.CreateDirectory(targetDir);
                                 }
                               },
        () => String.Format("Creating directory {0}", targetDir));
    }
  }
}
