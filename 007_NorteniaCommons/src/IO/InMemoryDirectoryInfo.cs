using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.Commons.IO
{
  /// <summary>
  /// Represents an in-memory directory.  Useful when implementing a virtual file system.
  /// </summary>
  [Serializable]
  public class InMemoryDirectoryInfo : IDirectoryInfo
  {
    #region Variables and Properties

    /// <summary>
    /// Holds the parent only if it is also in-memory; any other parent type leaves this null, and
    /// Delete then does nothing.
    /// </summary>
    private readonly InMemoryDirectoryInfo m_parent = null;
    private readonly List<IDirectoryInfo> m_subdirs = new List<IDirectoryInfo>();
    private readonly List<IFileInfo> m_files = new List<IFileInfo>();

    private readonly string m_simpleName;
    private readonly string m_fullName;
    private bool m_exists;
    #endregion

    public static IDirectoryInfo CreateRoot(String name)
    {
      return new InMemoryDirectoryInfo(null, name, true);
    }

    private InMemoryDirectoryInfo(IDirectoryInfo parent, string simpleName, bool doesExist)
    {
      m_parent = parent as InMemoryDirectoryInfo;
      // A root has no parent, so its full name is just its simple name.
      m_fullName = Path.Combine(null == parent ? String.Empty : parent.FullName, simpleName);
      m_simpleName = simpleName;
      m_exists = doesExist;
      if (doesExist)
      {
        m_subdirs = new List<IDirectoryInfo>();
      }
    }

    /// <summary>
    /// Get a short string representation of the layer.
    /// </summary>
    /// <returns>string containing name of file.</returns>
    public override string ToString()
    {
      return string.Format("{0}: '{1}'", GetType().FullName, FullName);
    }

    #region Subdirectories, Files

    public IDirectoryInfo[] GetDirectories()
    {
      AssertExists();
      // Subdirectories fetched with GetDirectory but never created are kept in the list yet hidden
      // from listings.
      return m_subdirs.FindAll(dir => dir.Exists).ToArray();
    }

    private void AssertExists()
    {
      if (!m_exists)
      {
        throw new FileNotFoundException(m_fullName);
      }
    }

    /// <summary>
    /// Get all existing <see cref="IFileInfo"/> in this directory.
    /// </summary>
    /// <returns>Array of wrapped <see cref="IFileInfo"/></returns>
    public IFileInfo[] GetFiles()
    {
      AssertExists();
      return m_files.FindAll(file => file.Exists).ToArray();
    }

    /// <returns>the file </returns>
    public IFileInfo GetFile(String name)
    {
      IFileInfo file = GetFileByName(name);
      if (null == file)
      {
        file = new InMemoryFileInfo(this, Path.Combine(FullName, name), name, false);
        m_files.Add(file);
      }
      return file;
    }

    private IFileInfo GetFileByName(String name)
    {
      return m_files.Find(file => file.SimpleName == name);
    }

    public IFileInfo GetFileIfExists(String name)
    {
      return m_files.Find(file => file.SimpleName == name && file.Exists);
    }

    public bool HasFile(String name, out IFileInfo file)
    {
      file = GetFileIfExists(name);
      return null != file;
    }

    public bool HasFile(String name)
    {
      IFileInfo file;
      return HasFile(name, out file);
    }

    #endregion

    #region Creation

    /// <summary>
    /// Like GetFile, an unknown name adds a placeholder subdirectory that does not exist until
    /// Create is called.
    /// </summary>
    public IDirectoryInfo GetDirectory(String name)
    {
      IDirectoryInfo subdir = GetDirectoryByName(name);
      if (null == subdir)
      {
        subdir = new InMemoryDirectoryInfo(this, name, false);
        m_subdirs.Add(subdir);
      }
      return subdir;
    }

    private IDirectoryInfo GetDirectoryByName(string name)
    {
      return m_subdirs.Find((subdir) => subdir.SimpleName == name);
    }

    private IDirectoryInfo GetDirectoryIfExists(string name)
    {
      return m_subdirs.Find((subdir) => subdir.SimpleName == name && subdir.Exists);
    }

    public bool HasDirectory(String name)
    {
      IDirectoryInfo dirInfo;
      return HasDirectory(name, out dirInfo);
    }

    public bool HasDirectory(String name, out IDirectoryInfo dir)
    {
      dir = GetDirectoryIfExists(name);
      return null != dir;
    }

    /// <summary>
    /// Create the directory structure defined by directory info.
    /// </summary>
    public void Create()
    {
      if (null != m_parent && !m_parent.m_exists)
      {
        m_parent.Create();
      }
      m_exists = true;
    }

    /// <summary>
    /// Create a subdirectory under this directory.
    /// </summary>
    public IDirectoryInfo CreateSubdirectory(String subdirName)
    {
      IDirectoryInfo subdir = GetDirectoryByName(subdirName);
      if (null == subdir)
      {
        subdir = new InMemoryDirectoryInfo(this, subdirName, true);
        m_subdirs.Add(subdir);
      }
      else if (!subdir.Exists)
      {
        ((InMemoryDirectoryInfo) subdir).m_exists = true;
      }

      return subdir;
    }

    #endregion

    #region Deletion

    /// <summary>
    /// Removes the entry and marks it removed, so held references report Exists as false and
    /// Create adds them back.
    /// </summary>
    public void DeleteFile(string name)
    {
      IFileInfo toDelete = GetFileByName(name);
      if (null != toDelete)
      {
        m_files.Remove(toDelete);
        ((InMemoryFileInfo) toDelete).OnRemovedFromParent();
      }
    }

    /// <summary>
    /// Delete current directory. The recursive flag has no effect.
    /// </summary>
    public void Delete(bool recursive = true)
    {
      if (null != m_parent)
      {
        m_parent.Delete(this);
      }
    }

    /// <summary>
    /// Number of existing (not deleted) files contained within.
    /// </summary>
    public int FileCount
    {
      get { return m_files.FindAll(f => f.Exists).Count; }
    }

    /// <summary>
    /// The directory that contains this directory.
    /// </summary>
    public IDirectoryInfo Parent
    {
      get { return m_parent; }
    }

    private void Delete(IDirectoryInfo subdir)
    {
      if (m_subdirs.Contains(subdir))
      {
        m_subdirs.Remove(subdir);
      }
    }

    #endregion

    /// <summary>
    /// The name of the directory without any reference to the parent directory.  This name refers to the entire,
    /// state-aware name.  This means that the SimpleName for a directory may, in fact, be different in name on the 
    /// physical disk.To get what is on the physical disk, use <see cref="PhysicalName"/>.
    /// </summary>
    public string SimpleName
    {
      get { return m_simpleName; }
    }

    /// <summary>
    /// The fully qualified name from the name of the directory to the root node.  This name refers to the entire,
    /// state-aware name.  This means that the FullName for a directory may, in fact, be different in name on the 
    /// physical disk.To get what is on the physical disk, use <see cref="PhysicalName"/>.
    /// </summary>
    public string FullName
    {
      get { return m_fullName; }
    }

    /// <summary>
    /// The fully qualified name of the directory in the physical file system.Ex: C:\mystuff\folder or with UNC, \\machine\share\mystuff
    /// </summary>
    public string PhysicalName
    {
      get { throw new NotSupportedException("PhysicalName is not valid on InMemoryDirectoryInfo."); }
    }

    /// <summary>
    /// True if the directory exists, false if it does not.
    /// </summary>
    public bool Exists
    {
      get { return m_exists; }
    }

    /// <summary>
    /// Create calls this with the placeholder already listed by GetFile, so the Contains check
    /// prevents a second entry.
    /// </summary>
    public void AddFile(InMemoryFileInfo file)
    {
      if (!m_files.Contains(file))
      {
        m_files.Add(file);
      }
    }
  }
}
