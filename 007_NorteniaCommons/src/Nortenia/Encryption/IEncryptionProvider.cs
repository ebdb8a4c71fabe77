using System.Collections.Generic;
using System.IO;

namespace Nortenia.Encryption
{
    ///<summary>
    /// An IEncryptionProvider is an object that can manage a cipher and encrypt or decrypt bytes using that cipher.
    /// </summary>
    public interface IEncryptionProvider
    {
        /// <summary>
        /// Sets the cipher settings as name and value pairs, an alternative to
        /// InitEncryptionParameters.
        /// </summary>
        Dictionary<string, string> EncryptionParameters { set; }

        /// <summary>
        /// Derives the key from a passphrase and salt over the given iterations; the key size and
        /// init vector shape the cipher.
        /// </summary>
        void InitEncryptionParameters( string passphrase, string salt, int passwordIterations, string initVector, int keySize );

        byte[] Encrypt( byte[] cleartextBytes );
        string Encrypt( string cleartext );
        /// <summary>
        /// The returned stream encrypts what is written to it into sink.
        /// </summary>
        Stream GetEncryptionStream( Stream sink );

        string Decrypt( string cipherText );
        byte[] Decrypt( byte[] cipherBytes );
        Stream GetDecryptionStream( Stream source );
    }
}
