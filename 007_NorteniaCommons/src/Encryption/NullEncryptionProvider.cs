using System.Collections.Generic;
using System.IO;
using Nortenia.Encryption;

namespace Nortenia.Commons.Encryption
{
  /// <summary>
  /// An implementation of <see cref="IEncryptionProvider"/> that does not
  /// encrypt or decrypt the provided cleartext/ciphertext -- it returns the source
  /// data as is. This class is mostly useful for unit testing.
  /// </summary>
  public class NullEncryptionProvider : IEncryptionProvider
  {
    /// <summary>
    /// Parameters are accepted and ignored. There is no getter.
    /// </summary>
    public Dictionary<string, string> EncryptionParameters
    {
      set {}
    }

    public void InitEncryptionParameters( string passphrase, string salt, int passwordIterations, string initVector, int keySize )
    {
    }

    /// <summary>
    /// Returns the same array instance, so changing the result also changes the caller's input.
    /// </summary>
    public byte[] Encrypt( byte[] cleartextBytes )
    {
      return cleartextBytes;
    }

    public string Encrypt( string cleartext )
    {
      return cleartext;
    }

    /// <summary>
    /// Returns the sink itself, so closing the returned stream closes the sink.
    /// </summary>
    public Stream GetEncryptionStream( Stream sink )
    {
      return sink;
    }

    public string Decrypt( string cipherText )
    {
      return cipherText;
    }

    public byte[] Decrypt( byte[] cipherBytes )
    {
      return cipherBytes;
    }

    public Stream GetDecryptionStream( Stream source )
    {
      return source;
    }
  }
}
