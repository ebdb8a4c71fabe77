/*
 * Presents a physical directory under a logical path name. Every child it hands out is wrapped so
 * that its name extends this directory's logical path, while existence, creation, deletion and
 * file content are forwarded to the wrapped physical directory. Parent is passed through as well
 * and is the physical parent, not a mapped one.
 */
namespace Nortenia.Commons.IO
{
  using System;
  using CommonInterfaces.IO;
  using Commons.Value;

  public class MappedDirectoryInfo
    : AbstractDirectoryInfo
  {
    private static readonly ValueUtility ValueUtility = new ValueUtility( typeof( MappedDirectoryInfo ).FullName );

    private IDirectoryInfo m_physicalDir;

    /// <summary>
    /// logicalName must be non-empty. physicalDir goes through the PhysicalDir setter, which
    /// rejects null.
    /// </summary>
    public MappedDirectoryInfo( string logicalName, IDirectoryInfo physicalDir )
      : base( logicalName )
    {
      ValueUtility.InvalidIfNullOrEmpty( logicalName, "logicalName" );
      PhysicalDir = physicalDir;
    }

    public override string ToString()
    {
      return string.Format( "{0}(->{1})", FullName, PhysicalDir.FullName );
    }

    public override bool Exists
    {
      get { return PhysicalDir.Exists; }
    }

    public override string PhysicalName
    {
      get { return PhysicalDir.PhysicalName; }
    }

    /// <summary>
    /// Each physical subdirectory becomes a MappedDirectoryInfo named after its logical child path.
    /// The pattern and the regex flag are handed on together with the wrapper.
    /// </summary>
    public override IDirectoryInfo[] GetDirectories( string filenamePattern, bool isRegEx )
    {
      FileSystemInfoWrapper<IDirectoryInfo> wrapper =
        dir => new MappedDirectoryInfo( CreateLogicalChildName( dir.SimpleName ), dir );
      return GetWrappedChildren( wrapper, PhysicalDir, PhysicalDir.GetDirectories(), filenamePattern, isRegEx );
    }

    /// <summary>
    /// When this directory exists, the base lookup is tried first. Otherwise, or when that lookup
    /// finds nothing, a mapped wrapper around PhysicalDir.GetDirectory(name) is returned, and that
    /// directory need not exist.
    /// </summary>
    public override IDirectoryInfo GetDirectory( string name )
    {
      IDirectoryInfo directory = Exists ? GetDirectoryIfExists( name ) : null;
      if( null == directory )
      {
        IDirectoryInfo sourceDir = PhysicalDir.GetDirectory( name );
        directory = new MappedDirectoryInfo( CreateLogicalChildName( name ), sourceDir );
      }
      return directory;
    }

    public override IFileInfo[] GetFiles( string filenamePattern, bool isRegex )
    {
      FileSystemInfoWrapper<IFileInfo> wrapper =
        file => new MappedFileInfo( this, CreateLogicalChildName( file.SimpleName ), file );
      return GetWrappedChildren( wrapper, PhysicalDir, PhysicalDir.GetFiles(), filenamePattern, isRegex );
    }

    /// <summary>
    /// Always returns a wrapper without checking existence, so callers use Exists or Create on the
    /// result.
    /// </summary>
    public override IFileInfo GetFile( string name )
    {
      IFileInfo sourceFile = PhysicalDir.GetFile( name );
      IFileInfo file = new MappedFileInfo( this, CreateLogicalChildName( name ), sourceFile );
      return file;
    }

    public override void Create()
    {
      PhysicalDir.Create();
    }

    public override IDirectoryInfo Parent
    {
      get { return PhysicalDir.Parent; }
    }

    /// <summary>
    /// The physical subdirectory is created first and only then wrapped under the logical child
    /// name.
    /// </summary>
    protected override IDirectoryInfo CreateChildSubdirectory( string name )
    {
      return new MappedDirectoryInfo( CreateLogicalChildName( name ), PhysicalDir.CreateSubdirectory( name ) );
    }

    /// <summary>
    /// Returns silently when the physical directory does not exist.
    /// </summary>
    public override void DeleteFile( string name )
    {
      if( !Exists )
      {
        return;
      }

      PhysicalDir.DeleteFile( name );
    }

    /// <summary>
    /// Adds a '/' only when neither side already has one. With FullName "/res", both "icons" and
    /// "/icons" give "/res/icons", and with FullName "/res/", "icons" also gives "/res/icons".
    /// </summary>
    protected string CreateLogicalChildName( string simpleName )
    {
      return string.Format( "{0}{1}{2}",
                            FullName,
                            ( ( FullName.EndsWith( "/" ) || simpleName.StartsWith( "/" ) ) ? string.Empty : "/" ),
                            simpleName );
    }

    public override void Delete( bool recursive = true )
    {
      PhysicalDir.Delete( recursive );
    }

    /// <summary>
    /// Forwarding members rely on this being set. The setter throws through ValueUtility on null.
    /// </summary>
    public IDirectoryInfo PhysicalDir
    {
      get { return m_physicalDir; }
      set
      {
        ValueUtility.InvalidIfNull( value, "physicalDir" );
        m_physicalDir = value;
      }
    }
  }
}
