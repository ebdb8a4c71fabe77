using System;
using System.IO;
using System.Collections.Generic;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.ContentPackaging
{
    [Serializable]
    public class ContentPackageManifest
    {
        private static class Keys
        {
            public const String SchemaURI = "SchemaURI";
            public const String URI = "URI";
            public const String Title = "Title";
            public const String Version = "Version";
            public const String Producer = "Producer";
            public const String Credits = "Credits";
            public const String EncryptionSchemeURI = "EncryptionSchemeURI";
            public const String EncryptionData  = "EncryptionData";
        }

        /// <summary>
        /// Simple file name to use for manifest.  ".manifest" is used on UNIX as well 
        /// as when package is included with another content (ie one without directory
        /// of its own).
        /// </summary>
        public const String SimpleFileName = ".manifest";

        private String m_packageSchema;
        private String m_uri;
        private String m_title;
        private String m_version;
        private String m_producer;
        private String m_credits;
        private String m_encryptionSchemeUri;
        private String m_encryptionData;

        /// <summary>
        /// All eight keys are read eagerly. ToProperties writes back the same eight keys, so both
        /// must stay in step with Keys.
        /// </summary>
        public ContentPackageManifest(PropertyReader props)
        {
            m_packageSchema = props.GetStringValue(Keys.SchemaURI);
            m_uri = props.GetStringValue(Keys.URI);
            m_title = props.GetStringValue(Keys.Title);
            m_version = props.GetStringValue(Keys.Version);
            m_producer = props.GetStringValue(Keys.Producer);
            m_credits = props.GetStringValue(Keys.Credits);
            m_encryptionSchemeUri = props.GetStringValue(Keys.EncryptionSchemeURI);
            m_encryptionData = props.GetStringValue(Keys.EncryptionData);
        }

        public static ContentPackageManifest Find(IDirectoryInfo root)
        {
            ContentPackageManifest manifest = null;
            // The root is checked first. GetFile may yield null or a file that does not exist, and
            // both cases fall through to the child search.
            IFileInfo manifestFile = root.GetFile(SimpleFileName);

            // check for file in root use covers use where content is a child of another node
            // i.e. in application package archive etc
            if (manifestFile == null || !manifestFile.Exists)
            {
                // fall back to searching for child directory.  This happens when the manifest is 
                // externally available and content was directly expanded.
                //
                // we do strict check for one child directory which correspond to how we produce the content.
                // i.e. we only produce manifests that are externally available as part of full content
                // packages and there is only one directory in those packages
                IDirectoryInfo[] children = root.GetDirectories();
                // With zero or several child directories there is no fallback, and Find returns
                // null rather than picking one.
                if (children.Length == 1)
                {
                    manifestFile = children[0].GetFile(SimpleFileName);
                }
            }

            if (manifestFile != null && manifestFile.Exists)
            {
                Stream manifestStream = manifestFile.OpenRead();
                // The whole manifest file is parsed as property text.
                PropertyReader props = PropertyReader.FromTextReader(new StreamReader(manifestStream));
                manifest = new ContentPackageManifest(props);
            }

            // Returns null when neither the root nor its single child directory holds a manifest,
            // so callers must check for null.
            return manifest;
        }

        public String PackageSchema
        {
            get { return m_packageSchema; }
        }

        public String Uri
        {
            get { return m_uri; }
        }

        public String Title
        {
            get { return m_title; }
        }

        public String Version
        {
            get { return m_version; }
        }

        public String Producer
        {
            get { return m_producer; }
        }

        public String Credits
        {
            get { return m_credits; }
        }

        public bool HasCreditsFile
        {
            // A Credits value of the form "@name" names a file. For example, "@credits.txt" gives
            // CreditsFileName "credits.txt". A lone "@" has length 1 and does not count, so the
            // file name is never empty.
            get { return null != m_credits && m_credits.Length > 1 && '@' == m_credits[0]; }
        }

        public String CreditsFileName
        {
            // Null whenever Credits is null or plain text.
            get { return HasCreditsFile ? m_credits.Substring(1) : null; }
        }

        public String EncryptionSchemeUri
        {
            get { return m_encryptionSchemeUri; }
        }

        public String EncryptionData
        {
            get { return m_encryptionData; }
        }

        public Dictionary<String, String> ToProperties()
        {
            // Capacity 8 matches the eight keys. Null values are stored as null entries, not
            // omitted.
            Dictionary<String, String> props = new Dictionary<String, String>(8);
            props[Keys.SchemaURI] = m_packageSchema;
            props[Keys.URI] = m_uri;
            props[Keys.Title] = m_title;
            props[Keys.Version] = m_version;
            props[Keys.Producer] = m_producer;
            props[Keys.Credits] = m_credits;
            props[Keys.EncryptionSchemeURI] = m_encryptionSchemeUri;
            props[Keys.EncryptionData] = m_encryptionData;
            return props;
        }
    }
}
