/*
 * Signals failed decryption. The parameterless and single-exception constructors supply a standard
 * message, and the latter keeps the cause, which is how RijndaelEncryption.Decrypt wraps a
 * CryptographicException.
 */
using System;

namespace Nortenia.Encryption
{
    public class DecryptionException : ApplicationException
    {
        public DecryptionException() :
            base("Unable to decrypt ciphertext.  Possibly decryption parameters or algorithm do not match those used during encryption.") { }

        public DecryptionException(Exception ex) : 
            base("Unable to decrypt ciphertext.  Possibly decryption parameters or algorithm do not match those used during encryption.", ex) { }

        public DecryptionException(String msg, Exception ex) : base(msg, ex) { }
    }
}
