using System.IO;

namespace Nortenia.Commons.ErrorHandling
{
  /// <summary>
  /// Exception thrown when a file exceeds a specified size.
  /// </summary>
  public class FileSizeException : SizeException<long>
  {
    private FileInfo m_file;

    public FileSizeException( FileInfo file, long maxBytes )
        : this( file, maxBytes, null )
    {
    }

    /// <summary>
    /// The actual size is read from file.Length when the exception is built. A missing file makes
    /// Length throw FileNotFoundException.
    /// </summary>
    public FileSizeException( FileInfo file, long maxBytes, string description )
        : base( file.Length, maxBytes )
    {
      m_file = file;
    }

    public FileInfo File
    {
      get
      {
        return m_file;
      }
    }
  }
}
