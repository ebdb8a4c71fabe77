/*
 * Resolves slash-separated virtual paths against a root whose children are mapped logical
 * directories such as /User, /AllUsers and /App, and returns directory or file objects.
 * ResolvePath walks each path element, trying the current directory's subdirectories, then its
 * files, then each registered IPathResolver in order. An unresolved last element goes to a factory
 * that builds a directory or file object. Windows drive paths, and on '/'-separator systems
 * existing top-level directories that are not mapped, bypass the walk and are wrapped directly. A
 * static Default instance backs the UserData, CommonData and AppDirectory shortcuts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.IO
{
  public class VirtualFileSystem
    : IVirtualFileSystem
  {
    /// <summary>
    /// Starts with no mappings, so on Windows UserData, CommonData and AppDirectory throw
    /// InvalidStateException from the root until Default is replaced with a configured instance.
    /// </summary>
    private static IVirtualFileSystem s_defaultInstance = new VirtualFileSystem();
    public static IVirtualFileSystem Default
    {
      get { return s_defaultInstance; }
      set { s_defaultInstance = value; }
    }

    public static IDirectoryInfo UserData { get { return Default.GetDirectory(WellKnownRoots.CurrentUserData); } }
    public static IDirectoryInfo CommonData { get { return Default.GetDirectory(WellKnownRoots.AllUsersData); } }
    public static IDirectoryInfo AppDirectory { get { return Default.GetDirectory(WellKnownRoots.AppData); } }
    
    private readonly VirtualRoot m_root;
    /// <summary>
    /// Consulted in insertion order, and only for elements the current directory does not hold; the
    /// first resolver that answers wins.
    /// </summary>
    private readonly List<IPathResolver> m_resolvers = new List<IPathResolver>();
    private readonly LogHelper m_logger = new LogHelper( typeof( VirtualFileSystem ) );

    /**
     * Construct a VFS without any mappings.
     */
    private VirtualFileSystem()
    {
      m_root = new VirtualRoot();
    }

    /**
     * Construct a VFS with default mapping of current user-data directory (<tt>/user/</tt>),
     * all-users-data-directory (<tt>/all/</tt>) and project-folder (<tt>/app/</tt>).
     */
    public VirtualFileSystem( string companyName, string productName )
      : this( DirectoryUtility.GetProductSpecificUserDataDirectory( companyName, productName ), DirectoryUtility.GetAllUsersDataDirectory( companyName, productName ), DirectoryUtility.GetAppDirectory() )
    {
    }

    /**
     * Construct a VFS with default mapping of specified directories for each of the well-known directories.
     *
     * @param userDataDir the directory for user-specific data. (Maps to <tt>/user/</tt>).
     * @param allUsersDataDir the directory for all-users-global data. (Maps to <tt>/all/</tt>).
     * @param appDataDir the root directory for application data. (Maps to <tt>/app/</tt>).
     */
    public VirtualFileSystem( IDirectoryInfo userDataDir, IDirectoryInfo allUsersDataDir, IDirectoryInfo appDataDir )
    {
      // Each AddMappedDir call logs physical.FullName, so a null directory here throws
      // NullReferenceException.
      m_root = new VirtualRoot();

      AddMappedDir( WellKnownRoots.CurrentUserData, userDataDir );
      AddMappedDir( WellKnownRoots.AllUsersData, allUsersDataDir );
      AddMappedDir( WellKnownRoots.AppData, appDataDir );
    }

    /**
     * Map a logical (virtual) directory to a real directory.
     *
     * @param logical the logical name.
     * @param physical the real directory.
     */
    public void AddMappedDir( string logical, IDirectoryInfo physical )
    {
      m_logger.LogInfoFormat( "Mapping logical path '{0}' to '{1}'.", logical, physical.FullName );

      // Mapping a logical name again replaces its physical directory in place instead of adding a
      // second root entry. This match is an exact, case-sensitive FullName comparison, whereas
      // path walking looks up root entries by SimpleName ignoring case.
      MappedDirectoryInfo mapping = GetMapping( logical );
      if( null != mapping )
      {
        mapping.PhysicalDir = physical;
      }
      else
      {
        m_root.AddSubDir( new MappedDirectoryInfo( logical, physical ) );
      }
    }

    private MappedDirectoryInfo GetMapping( string logicalName )
    {
      foreach( IDirectoryInfo directoryInfo in m_root.GetDirectories() )
      {
        if( directoryInfo.FullName == logicalName )
        {
          return directoryInfo as MappedDirectoryInfo;
        }
      }
      return null;
    }

    public void AddResolver( IPathResolver resolver )
    {
      m_resolvers.Add( resolver );
    }

    public IFileInfo[] GetFiles( string path )
    {
      var directory = GetDirectory( path );
      return directory.GetFiles();
    }

    public IDirectoryInfo[] GetSubdirectories( string path )
    {
      var directory = GetDirectory( path );
      return directory.GetDirectories();
    }

    public IDirectoryInfo GetDirectory( string path )
    {
      return GetDirectory( path, false );
    }

    public IDirectoryInfo GetDirectory( string path, IDirectoryInfo startingPoint )
    {
      return GetDirectory( path, startingPoint, false );
    }

    public IDirectoryInfo GetDirectory( string path, bool createIfNotExists )
    {
      return GetDirectory( path, m_root, createIfNotExists );
    }

    public IDirectoryInfo GetDirectory( string path, IDirectoryInfo startingPoint, bool createIfNotExists )
    {
      // The walk can end on a file, in which case the cast gives null and null is returned;
      // createIfNotExists only acts on a directory object that does not exist yet.
      IFileSystemInfo outDir = ResolvePath( path, startingPoint, WrapPhysicalDirectory, CreateMissingDirectory );
      IDirectoryInfo directory = outDir as IDirectoryInfo;
      if( null != directory && !directory.Exists && createIfNotExists )
      {
        directory.Create();
      }

      return directory;
    }

    private static IFileSystemInfo CreateMissingDirectory( IDirectoryInfo lastFoundDir, string nextStep )
    {
      // This is not a creation step by itself: it asks lastFoundDir for the named child, and the
      // root throws InvalidStateException for any name it has not mapped.
      return lastFoundDir.GetDirectory( nextStep );
    }

    public IFileInfo GetFile( string path )
    {
      // Example: for "/App/data" where data is an existing directory, the walk returns that
      // directory, so the file object is for "data" inside it, not the directory itself.
      IFileSystemInfo info = ResolvePath( path, WrapPhysicalFile, CreateMissingFile );
      IFileInfo fileInfo = info as IFileInfo;
      if (null == fileInfo)
      {
        IDirectoryInfo directoryInfo = info as IDirectoryInfo;
        if (null != directoryInfo)
        {
          fileInfo = directoryInfo.GetFile(Path.GetFileName(path)); 
        }
      }
      return fileInfo;
    }

   

    private IFileSystemInfo WrapPhysicalFile(string path)
    {
      return new PhysicalFileInfo(path);
    }

    private IFileSystemInfo WrapPhysicalDirectory(string path)
    {
      return new PhysicalDirectoryInfo(path);
    }

    private static IFileSystemInfo CreateMissingFile(IDirectoryInfo lastFoundDir, string nextStep)
    {
      return lastFoundDir.GetFile(nextStep);
    }

    private IDirectoryInfo ResolveDirectory( string path )
    {
      return ResolvePath( path, WrapPhysicalDirectory, CreateMissingDirectory ) as IDirectoryInfo;
    }

    private IFileInfo ResolveFile( string path )
    {
      return ResolvePath( path, WrapPhysicalFile, CreateMissingFile ) as IFileInfo;
    }

    /// <summary>
    /// Called with the deepest directory reached and the last, unresolved path element; it decides
    /// which object stands for the missing target.
    /// </summary>
    private delegate IFileSystemInfo NotFoundResultFactory(IDirectoryInfo lastFoundDir, string nextStep);

    private IFileSystemInfo ResolvePath( string path, Func<string, IFileSystemInfo> wrapPhysicalPath, NotFoundResultFactory notFoundResult )
    {
      return ResolvePath( path, m_root, wrapPhysicalPath, notFoundResult);
    }

    //Bleugh, I hate regex in this context...
    private static readonly Regex s_absPathMatcher = new Regex("[A-Za-z]:\\\\");
    /// <summary>
    /// The pattern is unanchored and needs a backslash: "C:\temp" and "x\C:\y" match, while
    /// "C:/temp" does not.
    /// </summary>
    private static bool IsPhysicalAbsolutePath(string path)
    {
      return s_absPathMatcher.IsMatch(path);
    }

    private static readonly char[] PATH_SEPARATORS = new char[] { '/', '\\' };

    /// <summary>
    /// Where paths start with '/', a path is physical when its first element is an existing
    /// directory of the machine and not a mapped root.
    /// </summary>
    private bool IsPhysicalUnixPath( string path )
    {
      // On systems whose separator is not '/', such as Windows, this always returns false.
      if( Path.DirectorySeparatorChar != '/' || !path.StartsWith( "/" ) ) return false;
      string first = path.Split( PATH_SEPARATORS, StringSplitOptions.RemoveEmptyEntries ).FirstOrDefault();
      IDirectoryInfo mapped;
      // A mapped root takes precedence: "/App/x" stays virtual even if a real /App directory
      // exists, and the mapping check ignores case.
      return null != first && !m_root.HasDirectory( first, out mapped ) && Directory.Exists( "/" + first );
    }

    private IFileSystemInfo ResolvePath( string path, IDirectoryInfo startingPoint, Func<string, IFileSystemInfo> wrapResult, NotFoundResultFactory notFoundResult )
    {
      if( IsPhysicalAbsolutePath( path ) || IsPhysicalUnixPath( path ) )
      {
        return wrapResult( path );
      }

      IDirectoryInfo curDir = startingPoint;
      // Empty entries are dropped, so "//App//x" walks like "/App/x", and "" or "/" yields no
      // elements and returns startingPoint.
      string[] pathElements = path.Split( PATH_SEPARATORS, StringSplitOptions.RemoveEmptyEntries );

      string missingDirName = null;
      int i = 0;
      foreach( string element in pathElements )
      {
        // i is 1-based, so i < pathElements.Length means more elements follow the current one.
        i++;
        missingDirName = element;
        IFileInfo fileInfo;
        IDirectoryInfo directoryInfo;
        if( curDir.HasDirectory( element, out directoryInfo ) )
        {
          curDir = directoryInfo;
          missingDirName = null;
        }
        else if( curDir.HasFile( element, out fileInfo ) )
        {
          // A file ends the walk at once and any remaining elements are ignored: "/App/a.txt/b"
          // gives a.txt.
          return fileInfo;
        }
        else
        {
          // Each resolver is asked for a directory first, then for a file; a directory result
          // continues the walk, and a file result ends it.
          foreach( IPathResolver resolver in m_resolvers )
          {
            IDirectoryInfo resolvedDirectory = resolver.ResolveDirectoryPath( curDir, element );
            if( null != resolvedDirectory )
            {
              curDir = resolvedDirectory;
              missingDirName = null;
              break;
            }
            else
            {
              IFileInfo resolvedFile = resolver.ResolveFilePath( curDir, element );
              if( null != resolvedFile )
              {
                return resolvedFile;
              }
            }
          }

          if( null != missingDirName )
          {
            // An unresolved middle element is treated as a directory so the walk can continue
            // beneath it; at the root this throws for an unmapped first element.
            if( i < pathElements.Length )
            {
              //As we have missing directories still, assume it is a directory and create it.
              curDir = (IDirectoryInfo)CreateMissingDirectory( curDir, missingDirName );
            }
            else
            {
              break;
            }
          }
        }
      }

      if( null != missingDirName )
      {
        // missingDirName is still set only when the final element resolved to nothing; otherwise
        // the last directory reached is the result.
        return notFoundResult( curDir, missingDirName );
      }
      else
      {
        return curDir;
      }
    }

    /**
     * Return true if the specified path refers to either a valid directory or file.
     *
     * @param path the path.
     * @return true if the specified path refers to either a valid directory or file.
     */
    public bool Exists( string path )
    {
      try
      {
        // If the directory interpretation does not exist, the same path is resolved again with the
        // file factories, and that object's Exists decides.
        IDirectoryInfo dir = ResolveDirectory( path );
        if( null != dir && dir.Exists )
        {
          return true;
        }
        IFileInfo file = ResolveFile( path );
        return null != file && file.Exists;
      }
      catch( InvalidStateException )
      {
        // The root throws for a name it does not map; such a path does not exist.
        return false;
      }
    }

    /**
     * Require that the specified path refers to a valid directory.
     *
     * @param path the path.
     * @return the directory.
     * @throws InvalidStateException if the specified path does not refer to a valid directory.
     */
    public IDirectoryInfo RequireDirectory( string path )
    {
      // Besides the explicit throw, the root's InvalidStateException for an unmapped first element
      // propagates from here unchanged.
      IDirectoryInfo dir = ResolveDirectory( path );
      if( null == dir || !dir.Exists )
      {
        throw new InvalidStateException( "A required directory is missing: " + path );
      }
      return dir;
    }

    /// <summary>
    /// The read-only "/" directory lists only the mapped directories and holds no files. Create,
    /// CreateSubdirectory, DeleteFile, Delete and PhysicalName throw NotSupportedException, and
    /// only AddSubDir adds entries.
    /// </summary>
    private sealed class VirtualRoot : IDirectoryInfo
    {
      private const string m_simpleName = "/";
      private const string m_fullName = "/";
      private const bool m_exists = true;
      private readonly List<IDirectoryInfo> m_subdirs = new List<IDirectoryInfo>();

      public IDirectoryInfo[] GetDirectories()
      {
        return m_subdirs.ToArray();
      }

      public IFileInfo[] GetFiles()
      {
        return new IFileInfo[ 0 ];
      }

      public int FileCount
      {
        get { return 0; }
      }

      public IDirectoryInfo Parent
      {
        get { return null; }
      }

      public IFileInfo GetFile( string name )
      {
        // Throws rather than returning null, so GetFile on a single-element path such as "/x.txt",
        // with no resolver claiming it, ends in InvalidStateException.
        throw new InvalidStateException( String.Format( "No mapping for file {0} under root.", name ) );
      }

      public bool HasFile( string name )
      {
        return false;
      }

      public bool HasFile( string name, out IFileInfo file )
      {
        file = null;
        return false;
      }

      private IDirectoryInfo GetDirectoryIfExists( string name )
      {
        // Entries are matched by SimpleName ignoring case; with duplicate names, the entry added
        // first wins.
        return m_subdirs.FirstOrDefault(directoryInfo => String.Equals(directoryInfo.SimpleName, name, StringComparison.InvariantCultureIgnoreCase));
      }

      public IDirectoryInfo GetDirectory( string name )
      {
        IDirectoryInfo dir = GetDirectoryIfExists( name );
        if( null == dir )
        {
          throw new InvalidStateException( String.Format( "No mapping for directory {0} off root.", name ) );
        }
        return dir;
      }

      public bool HasDirectory( string name )
      {
        IDirectoryInfo directoryInfo;
        return HasDirectory( name, out directoryInfo );
      }

      public bool HasDirectory( string name, out IDirectoryInfo dir )
      {
        dir = GetDirectoryIfExists( name );
        return null != dir;
      }

      public void Create()
      {
        throw new NotSupportedException();
      }

      public IDirectoryInfo CreateSubdirectory( string subdirName )
      {
        throw new NotSupportedException();
      }

      public void DeleteFile( string name )
      {
        throw new NotSupportedException();
      }

      public void Delete( bool recursive = true )
      {
        throw new NotSupportedException();
      }

      public string SimpleName
      {
        get { return m_simpleName; }
      }

      public string FullName
      {
        get { return m_fullName; }
      }

      public string PhysicalName
      {
        get { throw new NotSupportedException(); }
      }

      public bool Exists
      {
        get { return m_exists; }
      }

      public void AddSubDir( IDirectoryInfo subdir )
      {
        // No duplicate check is done here; AddMappedDir avoids duplicates by calling GetMapping
        // first.
        m_subdirs.Add( subdir );
      }
    }

    /// <summary>
    /// These are the logical names that the three-directory constructor passes to AddMappedDir, and
    /// the paths that the static shortcuts resolve.
    /// </summary>
    private static class WellKnownRoots
    {
      public const string AppData = "/App";
      public const string AllUsersData = "/AllUsers";
      public const string CurrentUserData = "/User";
    }
  }
}
