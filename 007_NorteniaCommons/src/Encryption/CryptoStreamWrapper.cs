using System.IO;
using System.Security.Cryptography;

namespace Nortenia.Commons.Encryption
{
  /// <summary>
  /// Crypto stream that exposes <code>Close</code>
  /// method which ensures stream is properly flushed.
  /// </summary>
  public class CryptoStreamWrapper : CryptoStream
  {
    public CryptoStreamWrapper( Stream stream, ICryptoTransform transform, CryptoStreamMode mode ) : base( stream, transform, mode )
    {
    }

    /// <summary>
    /// Closes the underlying sink stream.
    /// </summary>
    public override void Close()
    {
      // In write mode the final padded block must reach the sink before it closes. In read mode
      // there is nothing to flush.
      if (CanWrite)
      {
        FlushFinalBlock();
      }
      base.Close();
    }
  }
}
