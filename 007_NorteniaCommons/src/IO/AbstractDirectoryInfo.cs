/*
 * Provides the shared behaviour of directory implementations: subclasses supply listing, lookup,
 * creation and deletion, and this class builds existence checks, "if exists" lookups, counts and
 * subdirectory creation on top of them. The full name is validated and its simple name computed
 * once, at construction. Lookups first check Exists, so a missing directory yields null or an
 * empty array instead of reaching the subclass. GetWrappedChildren gives subclasses one
 * name-filtering routine for turning raw children into wrapped results.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Value;
using StringUtility=Nortenia.Commons.Lang.StringUtility;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.IO
{
  /// <summary>
	/// Contains common methods to all file system derived classes.
	/// </summary>
  public abstract class AbstractDirectoryInfo : IDirectoryInfo
  {
    /// <summary>
    /// Shared by every instance; the constructor uses it to reject a null or empty full path.
    /// </summary>
    private static readonly ValueUtility m_valueUtility = new ValueUtility(typeof (AbstractDirectoryInfo));
    protected const string NormalizedSeparatorStr = "/";

    /// <summary>
    /// Both names are set once in the constructor and never change, even if the directory is later
    /// created or deleted.
    /// </summary>
    private readonly string m_fullName;
    private readonly string m_simpleName;

    public abstract IFileInfo GetFile(string name);

    public abstract IFileInfo[] GetFiles(string name, bool isRegEx);

    public abstract IDirectoryInfo GetDirectory(string name);

    /// <summary>
    /// Gets a directory.
    /// </summary>
    /// <param name="name">The name of the subdirectory. This <b>cannot</b> contain a /.</param>
    /// <param name="createIfNecessary">Create the directory if it does not exist.</param>
    /// <returns>A directory (if created, it will not have the metadata or be listed in the subdirectories.)</returns>
    public IDirectoryInfo GetDirectory(string name, bool createIfNecessary)
    {
      // The subclass returns a directory object whether or not it exists on disk, so Exists is
      // checked before creating it.
      IDirectoryInfo dirInfo = GetDirectory(name);
      if (!dirInfo.Exists & createIfNecessary)
      {
        dirInfo.Create();
      }
      return dirInfo;
    }

    public abstract IDirectoryInfo[] GetDirectories(string filenamePattern, bool isRegEx);

    public bool HasDirectory(string name)
    {
      IDirectoryInfo subdir;
      return HasDirectory(name, out subdir);
    }

    protected AbstractDirectoryInfo(string fullName)
    {
      // Validation runs before the simple name is derived, so FileUtility.GetSimpleName is never
      // handed a null or empty path.
      m_valueUtility.InvalidIfNullOrEmpty(fullName, "fully-qualified directory path");

      m_fullName = fullName;
      m_simpleName = FileUtility.GetSimpleName(fullName);
    }

    public abstract string PhysicalName { get; }

    public abstract bool Exists { get; }

    public string FullName
    {
      get { return m_fullName; }
    }

    public string SimpleName
    {
      get { return m_simpleName; }
    }

    public bool HasFile(string name)
    {
      IFileInfo dummyFile;
      return HasFile(name, out dummyFile);
    }

    public bool HasFile(string name, out IFileInfo file)
    {
      // The out value is the same object GetFileIfExists returns, or null when there is no match.
      file = GetFileIfExists(name);
      return null != file;
    }

    public IFileInfo GetFileIfExists(string name)
    {
      // Returning early keeps GetFiles from being asked to list a directory that is not there.
      if (!Exists) return null;

      // Passes false so the name is matched as plain text, not as a regular expression; when
      // several entries match, the first one wins.
      IFileInfo[] files = GetFiles(name, false);
      if (ArrayUtility.IsNullOrEmpty(files))
      {
        return null;
      }
      else
      {
        return files[0];
      }
    }

    public IFileInfo[] GetFiles()
    {
      // A missing directory gives an empty array, never null, so callers can loop over the result
      // directly.
      if (!Exists) return new IFileInfo[0];
      // A null pattern with isRegEx false is the "match everything" case in GetWrappedChildren.
      return GetFiles(null, false);
    }

    public int FileCount
    {
      // Builds the full file array on every read, so each access costs a complete listing.
      get { return GetFiles().Length; }
    }

    public IDirectoryInfo[] GetDirectories()
    {
      if (!Exists) return new IDirectoryInfo[0];
      return GetDirectories(null, false);
    }

    public IDirectoryInfo GetDirectoryIfExists(string name)
    {
      // Mirrors GetFileIfExists: null when this directory is missing or no subdirectory has the
      // given name.
      if (!Exists) return null;

      IDirectoryInfo[] dirs = GetDirectories(name, false);
      if (ArrayUtility.IsNullOrEmpty(dirs))
      {
        return null;
      }
      else
      {
        return dirs[0];
      }
    }


    public bool HasDirectory(string name, out IDirectoryInfo dir)
    {
      dir = GetDirectoryIfExists(name);
      return null != dir;
    }

    public abstract void Create();

    public IDirectoryInfo CreateSubdirectory(string name)
    {
      // The parent is created first, so a child created by the subclass always has an existing
      // parent.
      if (!Exists)
      {
        Create();
      }

      return CreateChildSubdirectory(name);
    }

    /// <summary>
    /// Keeps a child when namePattern is null (match all), when it equals the simple name ignoring
    /// case, or, with isRegEx, when the regex matches anywhere in the name. Example: pattern
    /// "a.txt" with isRegEx keeps "A.TXT" through the equality test and "abtxt" through the regex.
    /// With isRegEx true the pattern must not be null, because the Regex constructor rejects null.
    /// Each kept child is passed through the wrapper in enumeration order.
    /// </summary>
    protected T[] GetWrappedChildren<T>(FileSystemInfoWrapper<T> wrapper, IDirectoryInfo parent, IEnumerable<T> children, string namePattern, bool isRegEx)
      where T : IFileSystemInfo
    {
      Regex regEx = isRegEx ? new Regex(namePattern) : null;
      List<T> retVal = new List<T>();
      foreach (T child in children)
      {
        string simpleName = child.SimpleName;
        if ( ((null == namePattern) || StringUtility.EqualsIgnoreCase(simpleName, namePattern)) || ((null != regEx) && regEx.IsMatch(simpleName)))
        {
          retVal.Add(wrapper(child));
        }
      }
      return retVal.ToArray();
    }


    public abstract void DeleteFile(string name);
    public abstract void Delete(bool recursive = true);
    public abstract IDirectoryInfo Parent { get; }

    #region Abstract and Utility Methods

    /// <summary>
    /// Maps a raw child entry to the form the caller wants returned, such as one re-parented under
    /// this directory.
    /// </summary>
    protected delegate T FileSystemInfoWrapper<T>(T toWrap) where T : IFileSystemInfo;

    /// <summary>
    /// Called only after CreateSubdirectory has made sure this directory exists.
    /// </summary>
    protected abstract IDirectoryInfo CreateChildSubdirectory(string name);

    #endregion
  }
}
