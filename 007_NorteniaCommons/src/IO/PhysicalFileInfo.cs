/*
 * Wraps a System.IO.FileInfo. The full path serves as both logical and physical name, and the
 * parent is a new PhysicalDirectoryInfo of the containing directory. Members that write create
 * that parent directory first when it is missing.
 */
namespace Nortenia.Commons.IO
{
  using System;
  using System.IO;
  using CommonInterfaces.IO;

  public class PhysicalFileInfo
    : AbstractFileInfo<PhysicalDirectoryInfo>
  {
    private readonly FileInfo m_file;

    public PhysicalFileInfo( string filename )
      : this( new FileInfo( filename ) )
    {
    }

    public PhysicalFileInfo( FileInfo file )
      : base( new PhysicalDirectoryInfo( file.Directory ), file.FullName, file.Name )
    {
      m_file = file;
    }

    public override DateTime LastWriteTime
    {
      get { return m_file.LastWriteTime; }
    }

    public override string ToString()
    {
      return m_file.FullName;
    }

    public override string PhysicalName
    {
      get { return m_file.FullName; }
    }

    public override System.IO.Stream OpenRead()
    {
      return m_file.OpenRead();
    }

    /// <summary>
    /// FileMode.Create truncates an existing file to zero length.
    /// </summary>
    public override System.IO.Stream OpenCreate()
    {
      if( !Parent.Exists )
        Parent.Create();
      return new FileStream( m_file.FullName, FileMode.Create );
    }

    /// <summary>
    /// Creates the file if it is missing, and positions writes at its end.
    /// </summary>
    public override System.IO.Stream OpenAppend()
    {
      if( !Parent.Exists )
        Parent.Create();
      return m_file.Open( FileMode.Append, FileAccess.Write );
    }

    /// <summary>
    /// Leaves an empty file, truncating any existing one, and closes the handle at once so later
    /// opens are not blocked.
    /// </summary>
    public override void Create()
    {
      if( !Parent.Exists )
        Parent.Create();

      FileStream stream = m_file.Create();
      stream.Close();
    }

    /// <summary>
    /// Returns 0 for a missing file, because FileInfo.Length would throw.
    /// </summary>
    public override long Length
    {
      get
      {
        return Exists ? m_file.Length : 0;
      }
    }

    /// <summary>
    /// Checked on disk by path on every call.
    /// </summary>
    public override bool Exists
    {
      get
      {
        return File.Exists( m_file.FullName );
      }
    }
  }
}
