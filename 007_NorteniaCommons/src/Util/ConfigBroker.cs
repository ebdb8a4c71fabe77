using System;
using System.IO;
using Nortenia.Commons.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.XML;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Loads one settings object per type T from an XML file named after T in the application
    /// directory. When no valid file exists, it creates and saves a default.
    /// </summary>
    public abstract class ConfigBroker<T> where T : class, new()
    {
        private readonly object m_lockForGetConfig = new object();
        private readonly LogHelper m_logger;
        private readonly XmlSerializationUtility m_xmlSerialization = new XmlSerializationUtility();
        private T m_cachedConfig;

        protected ConfigBroker()
        {
            m_logger = new LogHelper( typeof( ConfigBroker<T> ) );
        }

        /// <summary>
        /// Force configuration to be reloaded.
        /// </summary>
        public void Refresh()
        {
            // Clears the cache without taking the lock. The next read of Config goes back to disk.
            m_cachedConfig = null;
        }

        /// <summary>
        /// Accesses the standard config file which is the Config object in the file which is the simple name of the type + ".xml".
        /// </summary>
        /// <example>
        /// Example file is ${BaseDirectory}/MessagingService.xml for a config of type MessagingService.
        /// </example>
        /// <returns></returns>
        private static FileInfo GetStandardConfigFile()
        {
            return GetFileFromSimpleName( ".xml" );
        }

        /// <summary>
        /// Accesses the overridden config file which is the Config object in the file which is the simple name of the type + ".new.xml".
        /// </summary>
        /// <example>
        /// Example file is ${BaseDirectory}/MessagingService.new.xml for a config of type MessagingService.
        /// </example>
        /// <returns></returns>
        private static FileInfo GetOverrideConfigFile()
        {
            return GetFileFromSimpleName( ".new.xml" );
        }

        /// <summary>
        /// "T.new.xml" takes priority over "T.xml". The returned file may not exist, and the caller
        /// must check.
        /// </summary>
        private FileInfo GetConfigFile()
        {
            FileInfo configFile = GetOverrideConfigFile();
            if ( configFile.Exists )
            {
                m_logger.LogDebugFormat( "Config file overridden.  Using {0}.", configFile.FullName );
            }
            else
            {
                configFile = GetStandardConfigFile();
                if ( !configFile.Exists )
                {
                    m_logger.LogWarningFormat( "Config file, {0}, does not exist.", configFile.FullName );
                }
            }
            return configFile;
        }

        private static FileInfo GetFileFromSimpleName( string ext )
        {
            // Uses the simple type name, so two types with the same name in different namespaces
            // share one file.
            string filename = typeof( T ).Name + ext;
            var filePath = Path.Combine( ConfigDirectory.FullName, filename );
            return new FileInfo( filePath );
        }

        private static Nortenia.CommonInterfaces.IO.IDirectoryInfo ConfigDirectory
        {
            get { return DirectoryUtility.GetAppDirectory(); }
        }

        #region Config Definition/Creation

        public virtual T Config
        {
            get
            {
                // Do not use this property in the constructor of any derived class.
                // This is because this property has side effects. eg: it can cause a default
                // config to be created. When used inside a constructor, any of these side effects will make the config
                // inconsistent. You have been warned.
                lock ( m_lockForGetConfig )
                {
                    // Only the load runs under the lock. The cached object is returned to all
                    // callers and mutations are shared.
                    if ( m_cachedConfig == null )
                    {
                        T config = null;
                        FileInfo configFile = GetConfigFile();

                        if ( configFile.Exists )
                        {
                            config = TryParseConfig( configFile );
                        }
                        // Covers both a missing file and one that failed to parse. Either way a
                        // default is built.
                        if ( config == null )
                        {
                            m_logger.LogWarningFormat( "Using default configuration for " + GetType().Name );
                            // The default is always written to the standard file, even when the
                            // override file existed but could not be parsed. The override still
                            // wins on the next load.
                            config = CreateDefaultConfig( GetStandardConfigFile() );
                        }

                        m_cachedConfig = config;
                    }
                }

                return m_cachedConfig;
            }
        }

        /// <summary>
        /// Returns null instead of throwing, so a corrupt file falls back to the default.
        /// </summary>
        private T TryParseConfig( FileInfo file )
        {
            T config = null;
            try
            {
                // deserialize the config object AND record any errors we might receive in the process
                config = m_xmlSerialization.DeserializeFromFile<T>( file );
            }
            catch ( Exception e )
            {
                m_logger.LogErrorFormat( e,
                                         "Error deserializing messaging config file, {0}.",
                                         file.FullName );
            }

            return config;
        }

        private T CreateDefaultConfig( FileInfo configFile )
        {
            var config = new T();

            // Initialize values on default object
            InitDefaultConfig( config );
            // A failed write is only logged. The in-memory default is still returned and cached.
            try
            {
                // Save to disk
                m_xmlSerialization.Serialize( configFile, config );
            }
            catch ( Exception e )
            {
                m_logger.LogErrorFormat( e, "Error writing config, {0}.", configFile.FullName );
            }

            return config;
        }

        /// <summary>
        /// Fills a freshly constructed T before it is saved. It runs under the Config lock, so it
        /// must not read Config itself.
        /// </summary>
        protected abstract void InitDefaultConfig( T config );

        #endregion //Config Definition/Creation
    }
}
