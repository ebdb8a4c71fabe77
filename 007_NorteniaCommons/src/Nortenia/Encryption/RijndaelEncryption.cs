using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;
using Nortenia.Commons.Util;

namespace Nortenia.Encryption
{
    /// <summary>
    /// Class for encrypting and decrypting data with the Rijndael algorithm.
    /// </summary>
    public class RijndaelEncryption : IEncryptionProvider
    {
        #region Private class Fields

        /// <summary>
        /// Used to hold the <c>ICryptoTransform</c> object used to encrypt
        /// data.
        /// </summary>
        private ICryptoTransform m_encryptor;
        /// <summary>
        /// Used to hold the <c>ICryptoTransform</c> object used to decrypt
        /// data.
        /// </summary>
        private ICryptoTransform m_decryptor;

        #endregion

        #region Private static holding class for constants

        /// <summary>
        /// Class for important parameters of algorithm.  This is a class 
        /// defined so that we can provide a list of valid algorithm parameters.
        /// </summary>
        private static class ParameterKeys
        {
            public const String Passphrase = "Passphrase";
            public const String Salt = "Salt";
            public const String Iterations = "Iterations";
            public const String InitVector = "InitVector";
            public const String KeySize = "KeySize";

            /// <summary>
            /// The same array instance is returned to every caller of ParameterNames.
            /// </summary>
            public static readonly String[] All = new String[] { Passphrase, Salt, Iterations, InitVector, KeySize };
        }

        private static class DefaultParams
        {
            public const String Salt = "{BBDD2BDF-9EE0-4716-B6E7-DEBDCDE8A8FA}";
            /// <summary>
            /// Encryption and decryption must use identical parameters. Changing any default makes
            /// data encrypted with the old values fail with DecryptionException or decrypt to wrong
            /// bytes.
            /// </summary>
            public const int Iterations = 2;
            /// <summary>
            /// 16 ASCII characters give 16 bytes, matching Rijndael's default 128-bit block size,
            /// which CBC requires for the IV.
            /// </summary>
            public const String InitVector = "9781BCEC7D4FA254";
            /// <summary>
            /// 256 bits derive a 32-byte key.
            /// </summary>
            public const int KeySize = 256;
        }

        #endregion

        #region Default constructor

        /// <summary>
        /// Constructor that takes no parameters, so that we can create 
        /// the class via reflection.
        /// </summary>
        public RijndaelEncryption()
        {
        }

        #endregion

        #region Public constructor

        /// <summary>
        /// Constructor to set encryption parameters only.
        /// </summary>
        /// <param name="passphrase">Passphrase used to generate key.</param>
        public RijndaelEncryption(string passphrase)
            : this(passphrase,
                DefaultParams.Salt,
                DefaultParams.Iterations,
                DefaultParams.InitVector,
                DefaultParams.KeySize)
        {
        }

        /// <summary>
        /// Constructor to set encryption parameters.
        /// </summary>
        /// <param name="passphrase">
        /// Passphrase used to generate key.
        /// </param>
        /// <param name="salt">Passphrase salt value.</param>
        /// <param name="passwordIterations">
        /// Number of iterations to do when generating key.
        /// </param>
        /// <param name="initVector">
        /// Initialization vector -- must be 16 bytes.
        /// </param>
        /// <param name="keySize">Size of encryption key in bits.</param>
        public RijndaelEncryption(string passphrase, string salt, int passwordIterations,
            string initVector, int keySize)
            : this()
        {
            // Until this runs, here or through EncryptionParameters, both transforms are null. An
            // instance from the parameterless constructor therefore cannot encrypt or decrypt.
            InitEncryptionParameters(passphrase, salt, passwordIterations, initVector, keySize);
        }

        #endregion

        #region Encryption parameter methods

        /// <summary>
        /// Expose the parameter names that can be used to identify init
        /// data passed into this encryption_provider.
        /// </summary>
        public string[] ParameterNames
        {
            get { return ParameterKeys.All; }
        }

        /// <summary>
        /// Expose the parameters of this provider
        /// </summary>
        public Dictionary<string, string> EncryptionParameters
        {
            set
            {
                PropertyReader reader = PropertyReader.FromDictionary(value);
                // Only the passphrase has no default here. Every other parameter falls back to
                // DefaultParams.
                string passphrase = reader.GetStringValue(ParameterKeys.Passphrase);
                string salt = reader.GetStringValue(ParameterKeys.Salt,
                    DefaultParams.Salt);
                int iterations = reader.GetIntValue(ParameterKeys.Iterations,
                    DefaultParams.Iterations);
                string initVector = reader.GetStringValue(ParameterKeys.InitVector,
                    DefaultParams.InitVector);
                int keySize = reader.GetIntValue(ParameterKeys.KeySize,
                    DefaultParams.KeySize);
                // Setting this replaces both transforms. There is no getter, so the values cannot
                // be read back.
                InitEncryptionParameters(passphrase, salt, iterations, initVector, keySize);
            }
        }

        /// <summary>
        /// Sets up internal crypto structures
        /// </summary>
        /// <param name="passphrase">
        /// Passphrase used to generate key.
        /// </param>
        /// <param name="salt">Passphrase salt value.</param>
        /// <param name="passwordIterations">
        /// Number of iterations to do when generating key.
        /// </param>
        /// <param name="initVector">
        /// Initialization vector -- must be 16 bytes.
        /// </param>
        /// <param name="keySize">Size of encryption key in bits.</param>        
        public void InitEncryptionParameters(string passphrase, string salt, int passwordIterations,
            string initVector, int keySize)
        {
            //  convert sttrings into byte arrays.  Using ASCII encoding
            //  for the InitVektor values to ensure that strings' byte
            //  representations are unique in the ASCII space.
            //  (UTF-8 is a superset of ASCII, so the initialization
            //  vectors could potentially have the same values even
            //  when the original strings are different!)
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            // ASCII turns each non-ASCII character into '?', so the IV must be exactly 16 ASCII
            // characters to yield 16 bytes. Rfc2898DeriveBytes also rejects salts shorter than 8
            // bytes.
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(salt);

            // Generate encryption key.
            Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(passphrase,
                saltValueBytes, passwordIterations);
            // keySize / 8 gives bytes, so 256 becomes 32. Only 128, 192 and 256 bits are accepted;
            // other sizes make CreateEncryptor throw.
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            //It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for the rest.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate encryptor and decryptor from the secret key and 
            // initialization vector.
            m_encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);
            // Both transforms share one key and IV and are reused by every Encrypt and Decrypt
            // call until the parameters are set again. Padding stays at the default, PKCS7.
            m_decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);
        }

        #endregion

        #region Encryption methods

        /// <summary>
        /// Encrypts byte array
        /// </summary>
        /// <param name="cleartextBytes">data to encode</param>
        /// <returns>encrypted data</returns>
        public byte[] Encrypt(byte[] cleartextBytes)
        {
            MemoryStream ms = new MemoryStream();
            Stream cryptoStream = GetEncryptionStream(ms);
            cryptoStream.Write(cleartextBytes, 0, cleartextBytes.Length);
            // Closing the crypto stream writes the final padded block, so it must happen before
            // ToArray. With PKCS7, 5 plaintext bytes become 16 and 16 become 32. ToArray still
            // works after the MemoryStream is closed.
            cryptoStream.Close();

            ms.Close();

            return ms.ToArray();
        }

        /// <summary>
        /// Encrypts string into base64 encoded string
        /// </summary>
        /// <param name="cleartext">text to encrypt</param>
        /// <returns>base-64 encoded string</returns>
        public string Encrypt(string cleartext)
        {
            // Convert our plaintext into a byte array.
            // Let us assume that plaintext contains UTF-8-encoded characters.
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(cleartext);

            // A null cleartext throws from GetBytes before any encryption takes place.
            byte[] cipherTextBytes = Encrypt(plainTextBytes);

            // Convert encripted data into a base64-encoded string.
            return Convert.ToBase64String(cipherTextBytes);
        }

        /// <summary>
        /// Gets a stream by which encrypted content is written to the internal stream.
        /// </summary>
        /// <param name="sink">stream to write encrypted content to</param>
        /// <returns>stream to write source content to</returns>
        public Stream GetEncryptionStream(Stream sink)
        {
            // Closing the returned stream flushes the final block and also closes sink.
            return new CryptoStream(sink, m_encryptor, CryptoStreamMode.Write);
        }

        /// <summary>
        /// Decrypts using encryption parameters set in constructor.
        /// </summary>
        /// <param name="cipherTextBytes">Text to decrypt</param>
        /// <returns>Decrypted text</returns>
        /// <exception cref="DecryptionException">Thrown when there is an exception during decryption
        /// operation.  Typically this is caused by the encryption parameters and/or
        /// algorithm not being identical to those used during the encryption 
        /// operation.
        /// </exception>
        public byte[] Decrypt(byte[] cipherTextBytes)
        {
            try
            {
                // Since we do not know how large the decrypted content
                // is we allocate buffer that is the same size as cipher text
                // as decrypted content must necessarily be smaller than
                // ciphertext.
                byte[] plainTextBytes = new byte[cipherTextBytes.Length];

                // PKCS7 always adds 1 to 16 bytes, so the plaintext is strictly shorter than the
                // ciphertext. For example, 32 cipher bytes yield at most 31 plain bytes.
                MemoryStream ms = new MemoryStream(cipherTextBytes);
                Stream cryptoStream = GetDecryptionStream(ms);
                int resultCount = 0;
                int readCount;
                // Read may return fewer bytes than requested, so the loop runs until it returns 0.
                // A wrong key or IV usually shows up as a padding CryptographicException at the
                // end of the stream.
                while ((readCount = cryptoStream.Read(plainTextBytes, resultCount, plainTextBytes.Length - resultCount)) > 0)
                    resultCount += readCount;

                cryptoStream.Close();
                ms.Close();

                // And then we resize the array to the actual size of decrypted
                // content.
                Array.Resize(ref plainTextBytes, resultCount);

                // Array.Resize copies into a new array of exactly resultCount bytes.
                return plainTextBytes;
            }
            catch (CryptographicException e)
            {
                // Translate CryptographicException into a DecryptionException
                // that tells the caller that decryption failed.
                throw new DecryptionException(e);
            }
        }

        /// <summary>
        /// Decrypts using encryption parameters set in constructor.
        /// </summary>
        /// <param name="cipherText">Text to decrypt</param>
        /// <returns>Decrypted text</returns>
        /// <exception cref="DecryptionException">Thrown when there is an exception during decryption
        /// operation.  Typically this is caused by the encryption parameters and/or
        /// algorithm not being identical to those used during the encryption 
        /// operation. 
        /// </exception>
        public string Decrypt(string cipherText)
        {
            // Invalid base64 throws FormatException, which is not wrapped in DecryptionException.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            byte[] plainTextBytes = Decrypt(cipherTextBytes);

            // UTF-8 mirrors the encoding used by Encrypt(string).
            string plaintext = Encoding.UTF8.GetString(plainTextBytes);

            return plaintext;
        }

        /// <summary>
        /// Gets a stream by which decrypted content is read from the source stream.
        /// </summary>
        /// <param name="source">stream containing encrypted content</param>
        /// <returns>stream to read content from</returns>
        public Stream GetDecryptionStream(Stream source)
        {
            // Closing the returned stream also closes source.
            return new CryptoStream(source, m_decryptor, CryptoStreamMode.Read);
        }

        #endregion

        #region Static Encryption Methods 

        /// <summary>
        /// Encrypts using the given encryption parameters 
        /// </summary>
        /// <param name="cleartext">Text to encrypt</param>
        /// <param name="passphrase">Passphrase use to generate key.</param>
        /// <param name="salt">Passphrase salt value.</param>
        /// <param name="passwordIterations">
        /// Number of iterations to do when generating key.
        /// </param>
        /// <param name="initVector">
        /// Initialization vector -- must be 16 bytes.
        /// </param>
        /// <param name="keySize">Size of encryption key in bits.</param>
        /// <returns>encrypted string</returns>                
        public static string Encrypt(string cleartext, string passphrase, string salt, int passwordIterations,
            string initVector, int keySize)
        {
            IEncryptionProvider provider =
                new RijndaelEncryption(passphrase, salt,
                    passwordIterations, initVector, keySize);
            // Every call derives the key again from the passphrase.
            return provider.Encrypt(cleartext);
        }

        /// <summary>
        /// Encrypts using the predefined default encryption parameters 
        /// </summary>
        /// <param name="cleartext">Text to encrypt</param>
        /// <param name="passphrase">Passphrase use to generate key.</param>
        /// <returns>encrypted string</returns>
        public static string Encrypt(string cleartext, string passphrase)
        {
            IEncryptionProvider provider = new RijndaelEncryption(passphrase);
            return provider.Encrypt(cleartext);
        }

        /// <summary>
        /// Decrypts using the predefined default encryption parameters
        /// </summary>
        /// <param name="cipherText">Text to decrypt</param>
        /// <param name="passphrase">
        /// Passphrase used to generate key.
        /// </param>
        /// <returns>Decrypted text</returns>
        /// <exception cref="DecryptionException">Thrown when there is an exception during decryption
        /// operation.  Typically this is caused by the encryption parameters and/or
        /// algorithm not being identical to those used during the encryption 
        /// operation.
        /// </exception>
        public static string Decrypt(string cipherText, string passphrase)
        {
            // This uses the DefaultParams, so it only reads text produced by Encrypt(cleartext,
            // passphrase) or with the same values.
            IEncryptionProvider provider = new RijndaelEncryption(passphrase);
            return provider.Decrypt(cipherText);
        }

        /// <summary>
        /// Decrypts using the given encryption parameters
        /// </summary>
        /// <param name="cipherText">Text to decrypt</param>
        /// <param name="passphrase">
        /// Passphrase used to generate key.
        /// </param>
        /// <param name="salt">Passphrase salt value.</param>
        /// <param name="passwordIterations">
        /// Number of iterations to do when generating key.
        /// </param>
        /// <param name="initVector">
        /// Initialization vector -- must be 16 bytes.
        /// </param>
        /// <param name="keySize">Size of encryption key in bits.</param>
        /// <returns>Decrypted text</returns>
        /// <exception cref="DecryptionException">Thrown when there is an exception during decryption
        /// operation.  Typically this is caused by the encryption parameters and/or
        /// algorithm not being identical to those used during the encryption 
        /// operation.
        /// </exception> 
        public static string Decrypt(string cipherText, string passphrase, string salt,
            int passwordIterations, string initVector, int keySize)
        {
            IEncryptionProvider provider =
                new RijndaelEncryption(passphrase, salt,
                    passwordIterations, initVector, keySize);
            return provider.Decrypt(cipherText);
        }

        #endregion
    }
}
