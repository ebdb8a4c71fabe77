/*
 * Builds service instances from a properties configuration. At construction it reads the
 * ServiceList entry and, for each listed name, loads an assembly from the directory of the
 * executing assembly and records a factory. That factory is either a ReflectiveFactory over a
 * named implementation class or an instance of a named IServiceFactory class. GetService later
 * finds the factory, asks it for an instance and casts it to the requested interface. When a URL
 * is configured for the name, it assigns that URL to the instance's Url property. The factory map
 * and property reader are fixed after construction, and Refresh is refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using Nortenia.CommonInterfaces.IO;

using Nortenia.Commons.Lang;
using Nortenia.Commons.Remote;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Net
{
    class PropertiesFileServiceLocator : IServiceLocator
    {
        /// <summary>
        /// Key templates filled with a service name; for a service named Billing they give
        /// Billing.impl.class, Billing.impl.assembly, Billing.factory.class,
        /// Billing.factory.assembly and Billing.url.
        /// </summary>
        private const string SERVICE_IMPL_CLASS_KEY_FORMAT = "{0}.impl.class";
        private const string SERVICE_IMPL_ASSEMBLY_KEY_FORMAT = "{0}.impl.assembly";
        
        private const string SERVICE_FACTORY_CLASS_KEY_FORMAT = "{0}.factory.class";
        private const string SERVICE_FACTORY_ASSEMBLY_KEY_FORMAT = "{0}.factory.assembly";
        
        private const string SERVICE_URL_KEY_FORMAT = "{0}.url";
        private const string SERVICE_LIST_KEY = "ServiceList";

        private Dictionary<string, IServiceFactory> m_factories = new Dictionary<string, IServiceFactory>();
        private PropertyReader m_props;
        private string m_filePath;
        private LogHelper m_logger = new LogHelper( typeof( PropertiesFileServiceLocator ) );

        public PropertiesFileServiceLocator(string filePath)
        {
            Init( filePath );
        }

        public PropertiesFileServiceLocator(PropertyReader props)
        {
            InitFromPropertyReader( props );
        }

        private void Init(string filePath)
        {
            m_logger.LogDebugFormat( "Initializing from file, '{0}'.", filePath );
            m_filePath = filePath;
            try
            {
                PropertyReader props;
                if ( m_filePath.StartsWith( "http://" ) )
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create( m_filePath );
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream stream = response.GetResponseStream();
                    props = PropertyReader.FromTextReader( new StreamReader( stream ) );
                }
                else if ( File.Exists( m_filePath ) )
                {
                    props = PropertyReader.FromFile( m_filePath );
                }
                else
                {
                    throw new ArgumentException( String.Format( "ServiceLocator config file ({0}) not found.", m_filePath ) );
                }
                InitFromPropertyReader( props );
            }
            catch ( Exception ex )
            {
                throw new ServiceLocatorInitializationException( m_filePath, ex );
            }
        }

        private void InitFromPropertyReader(PropertyReader props)
        {
            m_props = props;
            InitFactories( m_props );
        }

        /// <summary>
        /// The map is replaced on every call. A null reader leaves it empty, so each later
        /// GetService fails with InvalidStateException. One misconfigured service throws out of the
        /// loop, so construction fails as a whole.
        /// </summary>
        private void InitFactories(PropertyReader props)
        {
            m_factories = new Dictionary<string, IServiceFactory>();
            if ( null == props )
                return;

            string[] serviceNames = props.GetStringArray( SERVICE_LIST_KEY );

            foreach( string serviceName in serviceNames)
            {
                // Factory
                string factoryClassKey = String.Format( SERVICE_FACTORY_CLASS_KEY_FORMAT, serviceName );
                string factoryAssemblyKey = String.Format( SERVICE_FACTORY_ASSEMBLY_KEY_FORMAT, serviceName );

                // Actual service implementation
                string implClassKey = String.Format( SERVICE_IMPL_CLASS_KEY_FORMAT, serviceName );
                string implAssemblyKey = String.Format( SERVICE_IMPL_ASSEMBLY_KEY_FORMAT, serviceName );

                string factoryClassName = props.GetStringValue( factoryClassKey );
                string factoryAssembly = props.GetStringValue( factoryAssemblyKey );
                string implClassName = props.GetStringValue( implClassKey );
                string implAssembly = props.GetStringValue( implAssemblyKey );

                IServiceFactory factory;
                
                // Assembly file names in the configuration are resolved against the folder holding
                // this code's assembly, taken from its CodeBase URI, so an entry such as Svc.dll
                // is loaded from beside it.
                string assemblyFilePath = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
                Console.Out.WriteLine( "Assembly code base = " + assemblyFilePath );
                string assemblyDir = Path.GetDirectoryName(assemblyFilePath);
                

                // Implementation entries win when both their class and assembly are given. The
                // factory pair is consulted only otherwise, and a half-filled pair counts as
                // absent.
                if ( implClassName != null && implAssembly != null )
                {
                    m_logger.LogDebugFormat( "Initializing service '{0}' from impl class '{1}' in assembly '{2}'.", serviceName, implClassName, implAssembly );
                    string implAssemblyPath = Path.Combine( assemblyDir, implAssembly );
                    Assembly assemblyWithImpl = Assembly.LoadFrom( implAssemblyPath );
                    Type implType = assemblyWithImpl.GetType( implClassName );
                    factory = new ReflectiveFactory( implType );
                }
                else if ( factoryClassName != null && factoryAssembly != null )
                {
                    m_logger.LogDebugFormat( "Initializing service '{0}' from factory class '{1}' in assembly '{2}'.", serviceName, factoryClassName, factoryAssembly );
                    string factoryAssemblyPath = Path.Combine( assemblyDir, factoryAssembly );
                    Assembly assemblyWithFactory = Assembly.LoadFrom( factoryAssemblyPath );
                    Type factoryType = assemblyWithFactory.GetType( factoryClassName );
                    m_logger.LogDebugFormat( "Service factory class = '{0}' from assembly '{1}'.", factoryType.FullName, assemblyWithFactory.FullName );
                    //the following code will throw an exception if the Type doesn't have a valid ctor
                    if( typeof( IServiceFactory ).IsAssignableFrom( factoryType ) )
                    {
                        ConstructorInfo factoryCtor = ReflectionUtility.RequireNoArgConstructor( factoryType );                         
                        object factoryObject = factoryCtor.Invoke(new object[0]);
                        factory = (IServiceFactory)factoryObject;
                    }
                    else
                    {
                        throw new ServiceLocatorInitializationException( String.Format( "Supplied factory class, \"{0}\" for service \"{1}\" does not implement IServiceFactory.", factoryType, serviceName ) );
                    }
                }
                else
                {
                    throw new ServiceLocatorInitializationException( String.Format( "Neither factory nor implementation is specified for service, \"{0}\"", serviceName ) );
                }

                // A name listed twice keeps the factory built last.
                m_factories[serviceName] = factory;
            }
        }

        /// <summary>
        /// Returns whatever the reader gives for the name.url entry, for example Billing.url.
        /// </summary>
        public string GetServiceUrl(string serviceName)
        {
            return m_props.GetStringValue( String.Format( SERVICE_URL_KEY_FORMAT, serviceName ) );
        }

        /// <summary>
        /// Creates an instance through the factory on every call, passing the whole property
        /// reader. The cast throws InvalidCastException when the instance does not implement
        /// InterfaceT. A non-empty URL requires the concrete type to have a settable Url property,
        /// found by RequirePropertySetter. The URL is also returned through url.
        /// </summary>
        public InterfaceT GetService<InterfaceT>(string serviceName, out string url) where InterfaceT : class
        {
            IServiceFactory factory = GetServiceFactory( serviceName );
            object serviceObject = factory.CreateServiceInstance( m_props );
            InterfaceT service = (InterfaceT)serviceObject;
            url = GetServiceUrl( serviceName );
            m_logger.LogDebugFormat( "Retrieving reference to service '{0}' at URL '{1}'.", serviceName, url );
            if ( !String.IsNullOrEmpty( url ) )
            {
                //do an initial setting of the value
                MethodInfo urlSetter = ReflectionUtility.RequirePropertySetter( serviceObject.GetType(), "Url" );
                urlSetter.Invoke( service, new object[] { url } );
            }

            return service;
        }

        public InterfaceT GetService<InterfaceT>(string serviceName) where InterfaceT : class
        {
            string url;
            return GetService<InterfaceT>( serviceName, out url );
        }

        /// <summary>
        /// Always throws NotSupportedException; the configuration is read only once, at
        /// construction.
        /// </summary>
        public void Refresh()
        {
            throw new NotSupportedException( "Refresh is not supported." );
        }
        
        // impl

        private IServiceFactory GetServiceFactory(string serviceName)
        {
            // Unknown names raise InvalidStateException instead of the dictionary's
            // KeyNotFoundException.
            if ( !m_factories.ContainsKey( serviceName ) )
            {
                throw new InvalidStateException( String.Format( "No factory for service, \"{0}\"", serviceName ) );
            }

            return m_factories[serviceName];
        }
        
        public delegate Object FactoryCreator( PropertyReader configReader );
    }
}
