/*
 * Registers, under a fixed scheme id, a factory that derives each package's passphrase by hashing
 * a constant seed joined with the EncryptionData and URI properties, where a missing key counts as
 * empty. Every provider it builds uses the same salt, iteration count, initialization vector and
 * 256-bit key size, so only those two properties change the key.
 */
using Nortenia.Encryption;
using Nortenia.Commons.Util;

namespace Nortenia.ContentPackaging
{
    public class DerivedSymmetricKeyEncryptionProvider : IEncryptionProviderFactory
    {
        private const string WIDGET_PRES_SCHEMA_ID = "Nortenia.EncryptionScheme.1";
        private const string BASE_KEY_SEED = "{BASE-KEY-SEED-PLACEHOLDER}";

        public static void Register()
        {
            EncryptionProviderRegistry.Default.Add(WIDGET_PRES_SCHEMA_ID, new DerivedSymmetricKeyEncryptionProvider());
        }
        
        public IEncryptionProvider CreateEncryptionProvider(PropertyReader properties)
        {
            return new RijndaelEncryption(
            HashCalculator.ComputeStringContentHash(BASE_KEY_SEED + 
                properties.GetStringValue("EncryptionData", "") + 
                properties.GetStringValue("URI", "")), 
                "{5AEBA529-6F2B-4739-950F-A62092A93A5F}", 2, "66F80F49B35C4d9b", 256);
        }
    }
}
