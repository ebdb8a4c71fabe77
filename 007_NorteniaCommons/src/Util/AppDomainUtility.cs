using System;
using System.IO;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Utility class for dealing with application domains.
    /// </summary>
    public static class AppDomainUtility
    {
        private static LogHelper m_logger = new LogHelper(typeof(AppDomainUtility) );

        /// <summary>
        /// This static method creates a new appdomain and instantiates an assembly
        /// of the specified class within that appdomain (which will be targeted with 
        /// the specified assembly and also in addition the specified lib directory) and return 
        /// it in a wrapped reference.
        /// </summary>
        /// <param name="appDomainName">String. The name to be associated with the newly created AppDomain</param>
        /// <param name="className">String. The full name of the type (including namespace) to be instantiated in the new AppDomain</param>
        /// <param name="assemblyDisplayName">String. The display name of the assemblly from where the type is retrived to be instantiated within the AppDomain</param>
        /// <param name="libDir">DirectoryInfo. The lib directory from where all the dependant assembly are retrived in addition to the assembly specified</param>
        /// <returns>T. A typed instance of the instantiated object</returns>
        public static T CreateInNewAppDomain<T>( String appDomainName, String className, String assemblyDisplayName, DirectoryInfo libDir )
        {
            // Any failure, including a missing type or assembly, is logged together with the
            // arguments. It is then rethrown by "throw;", which keeps the original stack trace.
            try
            {
                //create the new AppDomainSetup instance
                AppDomainSetup domainSetup = new AppDomainSetup
                                                 {
                                                     ApplicationBase = libDir.FullName,
                                                     DisallowBindingRedirects = false,
                                                     DisallowCodeDownload = true
                                                 };

                // create the new AppDomain
                m_logger.LogDebugFormat("Creating new AppDomain: {0}", appDomainName);
                // With ApplicationBase set to libDir, the new domain probes that directory for the
                // named assembly and its dependencies, and code download is turned off. The cast
                // to T requires T to resolve to the same type in both domains. An object derived
                // from MarshalByRefObject comes back as a proxy into the new domain; a
                // serializable one comes back as a copy.
                AppDomain newDomain = AppDomain.CreateDomain(appDomainName, null, domainSetup);
                m_logger.LogDebugFormat("Created child domain '{0}' of parent domain '{1}'.", newDomain.FriendlyName, AppDomain.CurrentDomain.FriendlyName);

                //create and unwrap the instance of the class to be instantiated in the app domain             
                T wrappedObj = (T) newDomain.CreateInstanceAndUnwrap(assemblyDisplayName, className);

                // return the instance we created
                return wrappedObj;
            }
            catch( Exception e )
            {
                m_logger.LogErrorFormat(e, "Error creating object in new AppDomain: class={0}, assembly={1}, libDir={2}.", className, assemblyDisplayName, libDir);
                throw;
            }
        }
    }
}
