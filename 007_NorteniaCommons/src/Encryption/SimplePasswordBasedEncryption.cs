using Nortenia.Encryption;

namespace Nortenia.Commons.Encryption
{
  /// <summary>
  /// A simple encryption class that uses defaults for Rijndal password
  /// based encryption.
  /// </summary>
  public static class SimplePasswordBasedEncryption
  {
    /// <summary>
    /// Encrypt a String using Rijndal with a password.
    /// </summary>
    /// <param name="cleartext">the text to be encrypted.</param>
    /// <param name="password">the password to be used to encrypt the text.</param>
    /// <returns>encrypted text, encoded with Base64</returns>
    public static string Encrypt( string cleartext, string password )
    {
      // A new RijndaelEncryption is built from the password alone on each call. Decrypt must get
      // the same password to reverse the output of Encrypt.
      RijndaelEncryption e = new RijndaelEncryption( password );
      return e.Encrypt( cleartext );
    }

    /// <summary>
    /// Decrypt a String using Rijndal with a password.
    /// </summary>
    /// <param name="ciphertext">ciphertext text to be decrypted, encoded with Base64.</param>
    /// <param name="password">the password to be used to decrypt the ciphertext text.</param>
    /// <returns>clear text.</returns>
    public static string Decrypt( string ciphertext, string password )
    {
      // Decrypting with a wrong password fails inside RijndaelEncryption; this method does not
      // check the password first.
      RijndaelEncryption e = new RijndaelEncryption( password );
      return e.Decrypt( ciphertext );
    }
  }
}
