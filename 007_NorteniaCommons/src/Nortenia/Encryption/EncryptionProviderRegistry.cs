/*
 * Maps encryption scheme URIs to factories and builds a provider on demand from per-package
 * properties. Default is one shared registry, created when the type loads.
 */
using System.Collections.Generic;
using Nortenia.Commons.Util;

namespace Nortenia.Encryption
{
    public class EncryptionProviderRegistry : IEncryptionProviderRegistry
    {
        public static IEncryptionProviderRegistry Default
        {
            get { return s_default; }
        }

        public void Add(string encryptionSchemeUri, IEncryptionProviderFactory encryptionProviderFactory)
        {
            // Indexer assignment replaces any factory already stored for the URI, so the last Add
            // wins.
            m_encryptionBySchemeURI[encryptionSchemeUri] = encryptionProviderFactory;
        }

        public IEncryptionProvider Lookup(string encryptionSchemeUri, PropertyReader props)
        {
            if (m_encryptionBySchemeURI.ContainsKey(encryptionSchemeUri)) 
            {
                // A new provider is made on each lookup, and an unknown URI yields null instead of
                // an exception.
                return m_encryptionBySchemeURI[encryptionSchemeUri].CreateEncryptionProvider(props);
            }
            else
            {
                return null;
            }
        }

        private static IEncryptionProviderRegistry s_default = new EncryptionProviderRegistry();
        
        private Dictionary<string,IEncryptionProviderFactory> m_encryptionBySchemeURI = new Dictionary<string,IEncryptionProviderFactory>();

    }
}
