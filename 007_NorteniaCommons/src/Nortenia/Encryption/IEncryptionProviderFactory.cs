/*
 * Declares a factory that builds an encryption provider from a property reader.
 */
using Nortenia.Commons.Util;

namespace Nortenia.Encryption
{
    public interface IEncryptionProviderFactory
    {
        IEncryptionProvider CreateEncryptionProvider(PropertyReader properties);
    }
}
