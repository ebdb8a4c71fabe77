/*
 * Declares a registry of encryption provider factories keyed by scheme URI, which returns a
 * provider for a given URI and property reader.
 */
using Nortenia.Commons.Util;

namespace Nortenia.Encryption
{
    public interface IEncryptionProviderRegistry
    {
        void Add( string encryptionSchemeUri, IEncryptionProviderFactory encryptionProviderFactory );

        IEncryptionProvider Lookup( string encryptionSchemeUri, PropertyReader props );
    }
}
