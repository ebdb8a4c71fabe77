/*
 * Static front for one process-wide IServiceLocator. If nothing was set through InitFromProperties
 * or SetImpl, the first GetService or Refresh loads ServiceBroker.properties from the application
 * directory. InitFromProperties builds its locator at once, so configuration errors surface there.
 */
using System;
using System.IO;

using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.IO;

namespace Nortenia.Commons.Net
{
    public static class ServiceLocator
    {
        private static IServiceLocator m_impl;
        private static String m_propertiesFile;

        public static void InitFromProperties(string propertiesFile)
        {
            m_propertiesFile = propertiesFile;
            m_impl = new PropertiesFileServiceLocator(propertiesFile);
        }

        /// <summary>
        /// Only InitFromProperties sets this, so after SetImpl it still names the earlier file, or
        /// is null.
        /// </summary>
        public static String PropertiesFile
        {
            get { return m_propertiesFile; }
        }

        /// <summary>
        /// The default is created under a lock on the type, so concurrent first calls through this
        /// method build it only once.
        /// </summary>
        private static IServiceLocator GetImpl()
        {
            lock( typeof( ServiceLocator ) )
            {
                if( m_impl == null )
                {
                    SetToDefaultImpl();
                }
                
                return m_impl;
            }
        }

        public static void SetImpl( IServiceLocator locatorImpl )
        {
            m_impl = locatorImpl;
        }

        public static void SetToDefaultImpl()
        {
            InitFromProperties( Path.Combine( DirectoryUtility.GetAppDirectory().FullName, "ServiceBroker.properties" ) );
        }
        
        public static InterfaceT GetService<InterfaceT>(string serviceName, out string url) where InterfaceT : class
        {
            return GetImpl().GetService<InterfaceT>( serviceName, out url );
        }
        
        public static T GetService<T>(string serviceName) where T : class
        {
            return GetImpl().GetService<T>( serviceName );
        }
        
        public static void Refresh()
        {
            GetImpl().Refresh();
        }
    }
}
