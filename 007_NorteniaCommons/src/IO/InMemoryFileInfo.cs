using System;
using System.IO;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.IO;
using StringUtility=Nortenia.Commons.Lang.StringUtility;

namespace Nortenia.Commons.IO
{
  [Serializable]
  public class InMemoryFileInfo : AbstractFileInfo<InMemoryDirectoryInfo>
  {
    private byte[] m_content;
    private bool m_exists;
    private DateTime m_lastWriteTime;

    public InMemoryFileInfo(InMemoryDirectoryInfo parent, string fullName, string simpleName, bool exists)
      : base(parent, fullName, simpleName)
    {
      m_exists = exists;
    }

    /// <summary>
    /// Open file for reading only.
    /// </summary>
    /// <returns>The stream to the reading process.</returns>
    public override Stream OpenRead()
    {
      // Reading a missing file creates it as empty instead of throwing, so a read never sees null
      // content.
      Create();
      return new MemoryStream(m_content, false);
    }

    /// <summary>
    /// Open file for both reading and writing.
    /// </summary>
    /// <returns>The stream to the reading and writing process.</returns>
    public Stream OpenReadWrite()
    {
      // Creates the file if missing. The stream starts with the current content and can grow; the
      // content and write time change only when the stream is closed.
      Create();
      var buf = new OutStream();
      buf.Write(m_content, 0, m_content.Length);
      buf.Seek(0, SeekOrigin.Begin);

      buf.Closed += delegate
      {
        m_content = buf.Bytes;
        m_lastWriteTime = DateTime.Now;
      };

      return buf;
    }

    /// <summary>
    /// Creates a file if it doesn't already exist for writing.
    /// 
    /// This file is only created when the Stream is closed.
    /// </summary>
    /// <returns>The stream to the writing process.</returns>
    public override Stream OpenCreate()
    {
      Create();
      var buf = new OutStream();

      // Content and write time change only when the stream is closed; unclosed writes are never
      // stored.
      buf.Closed += delegate
      {
        m_content = buf.Bytes;
        m_lastWriteTime = DateTime.Now;
      };

      return buf;
    }

    /// <summary>
    /// Creates a file if it doesn't already exist for writing, append if it does.
    /// 
    /// This file is only appended when the stream is closed.
    /// </summary>
    /// <returns>The stream to the writing process.</returns>
    public override Stream OpenAppend()
    {
      Create();
      var buf = new OutStream();

      // Captures the content as it is when opened, so writes made through other streams before
      // this one closes are lost when it closes.
      int currentBufLen = (null == m_content) ? 0 : m_content.Length;
      byte[] currentBytes = m_content;
      buf.Seek(0, SeekOrigin.End);

      buf.Closed += delegate
      {
        byte[] newBytes = buf.Bytes;
        m_content = new byte[currentBufLen + newBytes.Length];
        if (null != currentBytes)
        {
          currentBytes.CopyTo(m_content, 0);
        }
        newBytes.CopyTo(m_content, currentBufLen);
        m_lastWriteTime = DateTime.Now;
      };
      return buf;
    }

    /// <summary>
    /// Create a new file (or truncate an existing one) for writing.
    /// </summary>
    public override void Create()
    {
      // Only a missing file is reset to empty; an existing file keeps its content despite the
      // summary.
      if (!Exists)
      {
        m_exists = true;
        m_content = new byte[0];
        Parent.AddFile(this);
      }
    }

    /// <summary>
    /// The length of the file in bytes. Typically this cannot be set, but is available for viewing.
    /// </summary>
    public override long Length
    {
      get { return null == m_content ? 0 : m_content.Length; }
    }

    /// <summary>
    /// The time the file was last written to. Typically this cannot be set, but is available for viewing.
    /// </summary>
    public override DateTime LastWriteTime
    {
      get { return m_lastWriteTime; }
    }

    /// <summary>
    /// True if the file exists, false if the file does not.
    /// </summary>
    public override bool Exists
    {
      get { return m_exists; }
    }

    public override void OnRemovedFromParent()
    {
      m_exists = false;
    }

    /// <summary>
    /// Physical representation of GetPath. This will be different when the SimpleDirectory is overridden (meaning
    /// GetPath will be different from the path really on the file system).
    /// 
    /// This is only to be used for special penetrating uses, such as displaying messages in the UI or debugging.
    /// </summary>
    public override string PhysicalName
    {
      get { throw new NotSupportedException("PhysicalName is not valid on InMemoryFileInfo."); }
    }

    /// <summary>
    /// Small wrapper to allow notification that we need to update file upon stream closing.
    /// </summary>
    private class OutStream : MemoryStream
    {
      private byte[] m_bytes = null;

      public event EventHandler Closed;

      /// <summary>
      /// Override Flush so that it updates our array of bytes as groups of bytes are flushed.
      /// </summary>
      public override void Flush()
      {
        base.Flush();

        // GetBuffer may return spare capacity past the written length, so this copy can hold
        // trailing zero bytes; Close and Bytes use ToArray instead.
        byte[] newBytes = GetBuffer();
        m_bytes = new byte[newBytes.Length];

        Array.Copy(newBytes, m_bytes, newBytes.Length);
      }

      /// <summary>
      /// Override Close so that it closes the stream, and sends a change notification.
      /// </summary>
      public override void Close()
      {
        // ToArray still works after a MemoryStream is closed, so the bytes can be read once the
        // base stream is closed.
        base.Close();

        byte[] newBytes = ToArray();
        m_bytes = new byte[newBytes.Length];
        newBytes.CopyTo(m_bytes, 0);

        EventUtility.FireEvent(Closed, this, EventArgs.Empty);
      }

      /// <summary>
      /// Retrieve the bytes that result from this memory stream.
      /// </summary>
      public byte[] Bytes
      {
        get { return ToArray(); }
      }
    }
  }
}
