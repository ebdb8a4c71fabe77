/*
 * Wraps a System.IO.DirectoryInfo as an IDirectoryInfo. Children are returned as new
 * PhysicalDirectoryInfo or PhysicalFileInfo wrappers built on demand, and two instances are equal
 * when their full paths match.
 */
namespace Nortenia.Commons.IO
{
  using System.IO;
  using CommonInterfaces.IO;
  using Commons.Value;

  public class PhysicalDirectoryInfo
    : IDirectoryInfo
  {
    private readonly DirectoryInfo m_dir;

    /// <summary>
    /// Used only to log a warning when a Has lookup finds more than one match.
    /// </summary>
    private static readonly ValueUtility m_valueUtility = new ValueUtility( typeof( PhysicalDirectoryInfo ) );

    public PhysicalDirectoryInfo( string dir )
      : this( new DirectoryInfo( dir ) )
    {
    }

    public PhysicalDirectoryInfo( DirectoryInfo dir )
    {
      m_dir = dir;
    }

    public override string ToString()
    {
      return m_dir.FullName;
    }

    /// <summary>
    /// This is an ordinal string comparison, so paths differing only in letter case are unequal.
    /// </summary>
    protected bool Equals( PhysicalDirectoryInfo other )
    {
      return other.PhysicalName == PhysicalName;
    }

    /// <summary>
    /// Because obj is typed as object, the second test compares references. Subclass instances
    /// never equal a base instance, since the runtime types must match exactly.
    /// </summary>
    public override bool Equals( object obj )
    {
      if( obj == null )
        return false;
      else if( this == obj )
        return true;
      else if( obj.GetType() != GetType() )
        return false;
      else
        return Equals( (PhysicalDirectoryInfo)obj );
    }

    public override int GetHashCode()
    {
      return PhysicalName.GetHashCode();
    }

    /// <summary>
    /// The static object.Equals handles null operands and then calls the overridden Equals.
    /// </summary>
    public static bool operator ==( PhysicalDirectoryInfo left, PhysicalDirectoryInfo right )
    {
      return Equals( left, right );
    }

    public static bool operator !=( PhysicalDirectoryInfo left, PhysicalDirectoryInfo right )
    {
      return !Equals( left, right );
    }

    public IDirectoryInfo[] GetDirectories()
    {
      DirectoryInfo[] dirs = m_dir.GetDirectories();
      IDirectoryInfo[] wrappedDirs = new IDirectoryInfo[dirs.Length];
      int idx = 0;
      foreach( DirectoryInfo anotherDir in dirs )
      {
        wrappedDirs[idx++] = new PhysicalDirectoryInfo( anotherDir );
      }
      return wrappedDirs;
    }

    public IFileInfo[] GetFiles()
    {
      FileInfo[] files = m_dir.GetFiles();
      IFileInfo[] wrappedFiles = new IFileInfo[files.Length];
      int idx = 0;
      foreach( FileInfo file in files )
      {
        wrappedFiles[idx++] = new PhysicalFileInfo( file );
      }
      return wrappedFiles;
    }

    /// <summary>
    /// Neither this method nor GetDirectory checks existence. A rooted name makes Path.Combine
    /// ignore this directory's path.
    /// </summary>
    public IFileInfo GetFile( string name )
    {
      FileInfo fileInfo = new FileInfo( Path.Combine( m_dir.FullName, name ) );
      return new PhysicalFileInfo( fileInfo );
    }

    public bool HasFile( string name )
    {
      IFileInfo file;
      return HasFile( name, out file );
    }

    /// <summary>
    /// name is used as a search pattern, so wildcards work. The result is true only for exactly one
    /// match; several matches log a warning and give false with a null file.
    /// </summary>
    public bool HasFile( string name, out IFileInfo file )
    {
      FileInfo[] matches = m_dir.GetFiles( name );
      if( matches.Length == 1 && matches[0].Exists )
      {
        file = new PhysicalFileInfo( matches[0] );
        return true;
      }
      else
      {
        m_valueUtility.WarnIfTrue( matches.Length > 1, "Expected 0 or 1 match on file search." );
        file = null;
        return false;
      }
    }

    public IDirectoryInfo GetDirectory( string name )
    {
      DirectoryInfo dirInfo = new DirectoryInfo( Path.Combine( m_dir.FullName, name ) );
      return new PhysicalDirectoryInfo( dirInfo );
    }

    public DirectoryInfo GetPhysicalDirectory()
    {
      return m_dir;
    }

    public bool HasDirectory( string name )
    {
      IDirectoryInfo dir;
      return HasDirectory( name, out dir );
    }

    /// <summary>
    /// Same search-pattern rule as HasFile, applied to subdirectories.
    /// </summary>
    public bool HasDirectory( string name, out IDirectoryInfo dir )
    {
      DirectoryInfo[] matches = m_dir.GetDirectories( name );
      if( matches.Length == 1 && matches[0].Exists )
      {
        dir = new PhysicalDirectoryInfo( matches[0] );
        return true;
      }
      else
      {
        m_valueUtility.WarnIfTrue( matches.Length > 1, "Expected 0 or 1 match on directory search." );
        dir = null;
        return false;
      }
    }

    public void Create()
    {
      m_dir.Create();
    }

    public string SimpleName
    {
      get { return m_dir.Name; }
    }

    public string FullName
    {
      get { return m_dir.FullName; }
    }

    /// <summary>
    /// Identical to FullName for a physical directory.
    /// </summary>
    public string PhysicalName
    {
      get { return m_dir.FullName; }
    }

    /// <summary>
    /// Asks the file system by path on every call.
    /// </summary>
    public bool Exists
    {
      get { return System.IO.Directory.Exists( m_dir.FullName ); }
    }

    public IDirectoryInfo CreateSubdirectory( string name )
    {
      return new PhysicalDirectoryInfo( m_dir.CreateSubdirectory( name ) );
    }

    /// <summary>
    /// Deleting a file that is absent is a no-op.
    /// </summary>
    public void DeleteFile( string name )
    {
      FileInfo file = new FileInfo( Path.Combine( m_dir.FullName, name ) );
      if( file.Exists )
      {
        file.Delete();
      }
    }

    /// <summary>
    /// Absent directories are skipped. With the default of true, contents are removed as well.
    /// </summary>
    public void Delete( bool recursive = true )
    {
      if( !m_dir.Exists )
      {
        return;
      }

      m_dir.Delete( recursive );
    }

    /// <summary>
    /// Lists the directory again on every read.
    /// </summary>
    public int FileCount
    {
      get { return m_dir.GetFiles().Length; }
    }

    /// <summary>
    /// At a drive root, m_dir.Parent is null, and null is returned.
    /// </summary>
    public IDirectoryInfo Parent
    {
      get
      {
        DirectoryInfo parent = m_dir.Parent;
        return parent == null ? null : new PhysicalDirectoryInfo( parent );
      }
    }
  }
}
