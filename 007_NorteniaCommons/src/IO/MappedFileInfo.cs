/*
 * A file seen under a logical path inside a MappedDirectoryInfo. Name and parent are logical,
 * while timestamps, length, existence, the physical name and every stream are taken from the
 * wrapped physical file.
 */
namespace Nortenia.Commons.IO
{
  using System;
  using CommonInterfaces.IO;

  public class MappedFileInfo
    : AbstractFileInfo<MappedDirectoryInfo>
  {
    private readonly IFileInfo m_physicalFile;

    /// <summary>
    /// The simple name is the last segment of the logical path, so "/res/icons/a.png" gives
    /// "a.png".
    /// </summary>
    public MappedFileInfo( MappedDirectoryInfo parent, string logicalName, IFileInfo physicalFile )
      : base( parent, logicalName, FileUtility.GetSimpleName( logicalName ) )
    {
      m_physicalFile = physicalFile;
    }

    public override DateTime LastWriteTime
    {
      get { return m_physicalFile.LastWriteTime; }
    }

    public override System.IO.Stream OpenRead()
    {
      return m_physicalFile.OpenRead();
    }

    public override System.IO.Stream OpenCreate()
    {
      return m_physicalFile.OpenCreate();
    }

    public override System.IO.Stream OpenAppend()
    {
      return m_physicalFile.OpenAppend();
    }

    public override void Create()
    {
      m_physicalFile.Create();
    }

    public override long Length
    {
      get { return m_physicalFile.Length; }
    }

    public override bool Exists
    {
      get { return m_physicalFile.Exists; }
    }

    public override string PhysicalName
    {
      get { return m_physicalFile.PhysicalName; }
    }
  }
}
