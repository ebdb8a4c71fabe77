using System;
using System.Deployment.Application;
using System.Diagnostics;
using System.Reflection;
using log4net;
using Nortenia.Commons.IO;

namespace Nortenia.Commons.Util
{
    public class AppInfo
    {
        /// <summary>
        /// Shutdown Type
        /// </summary>
        public enum ShutdownTypeEnum
        {
            /// <summary>
            /// Normal
            /// </summary>
            Normal,
            /// <summary>
            /// User Abort
            /// </summary>
            UserAbort,
            /// <summary>
            /// Fatal
            /// </summary>
            Fatal,
        }

        /// <summary>
        /// GetEntryAssembly returns null when the process was started from unmanaged code; that
        /// case ends in the null branch of the Assembly constructor and is reported through Error.
        /// </summary>
        public AppInfo() : this(Assembly.GetEntryAssembly())
        {
        }

        public AppInfo(string productName, string companyName, Version version, string informationalVersion)
        {
            m_productName = productName;
            m_company = companyName;
            m_version = version;
            m_informationalVersion = informationalVersion;
        }

        public AppInfo(Assembly appAssembly)
        {
            // A null assembly does not throw: the exception is stored for the Error property and
            // every metadata field is left null, so callers must check Error before trusting the
            // values.
            if (appAssembly == null)
            {
                m_error = new ArgumentNullException("appAssembly",
                                                              "Attempted to get app assembly with a null assembly");
                return;
            }

            m_productName = ExtractAssemblyProduct(appAssembly);
            m_version = DeriveProductVersion(appAssembly);
            m_title = ExtractAssemblyTitle(appAssembly);
            m_copyright = ExtractAssemblyCopyright(appAssembly);
            m_company = ExtractAssemblyCompany(appAssembly);
            m_description = ExtractAssemblyDescription(appAssembly);
            m_informationalVersion = ExtractAssemblyInformationalVersion(appAssembly);
        }

        public Exception Error
        {
            get { return m_error; }
        }

        /// <summary>
        /// Later reads of Current see the new instance; references already taken from Current keep
        /// the old one.
        /// </summary>
        public static void SetAppAssembly(Assembly appAssembly)
        {
            s_instance = new AppInfo(appAssembly);
        }

        public static AppInfo Current
        {
            get { return s_instance; }
        }

        /// <summary>
        /// ProductName
        /// </summary>
        public string ProductName
        {
            get { return m_productName; }
        }

        /// <summary>
        /// ProductVersion
        /// </summary>
        public Version ProductVersion
        {
            get { return m_version; }
        }

        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            get { return m_title; }
        }

        /// <summary>
        /// Copyright
        /// </summary>
        public string Copyright
        {
            get { return m_copyright; }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get { return m_description; }
        }

        /// <summary>
        /// CompanyName
        /// </summary>
        public string CompanyName
        {
            get { return m_company; }
        }

        /// <summary>
        /// CompanySupportEmail
        /// </summary>
        public string SupportEmail { get; set; }

        /// <summary>
        /// InformationalVersion
        /// </summary>
        public string InformationalVersion
        {
            get { return m_informationalVersion; }
        }

        /// <summary>
        /// ProductAndVersionDisplayString
        /// </summary>
        public string ProductAndVersionDisplayString
        {
            // For product "Tool" and informational version "1.2.0-beta" this gives "Tool
            // 1.2.0-beta"; on an instance built from a null assembly both values are null and the
            // result is a single space.
            get { return String.Format("{0} {1}", m_productName, m_informationalVersion); }
        }

        /// <summary>
        /// ExecutablePath
        /// </summary>
        public string ExecutablePath
        {
            // Read from the WinForms Application class on each call rather than stored.
            get { return System.Windows.Forms.Application.ExecutablePath; }
        }

        /// <summary>
        /// ProcessId
        /// </summary>
        public int ProcessId
        {
            get { return Process.GetCurrentProcess().Id; }
        }

        /// <summary>
        /// ShutdownType
        /// </summary>
        public ShutdownTypeEnum ShutdownType { get; set; }

        /// <summary>
        /// IsClickOnceApp
        /// </summary>
        public bool IsClickOnceApp
        {
            // True only when the running app was deployed and launched through ClickOnce.
            get { return ApplicationDeployment.IsNetworkDeployed; }
        }

        private static string ExtractAssemblyTitle(Assembly assembly)
        {
            // The helper returns an empty string when the attribute is absent, so the file-name
            // fallback is used only when the attribute's Title itself is null.
            return
                ExtractAssemblyAttribute<AssemblyTitleAttribute>(assembly, att => att.Title) ??
                System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
        }

        private static Version DeriveProductVersion(Assembly assembly)
        {
            // The file sits next to the application, in the directory given by
            // DirectoryUtility.GetAppDirectory.
            var metadataFile =
                System.IO.Path.Combine(DirectoryUtility.GetAppDirectory().FullName, "version.build.txt");

            if (System.IO.File.Exists(metadataFile))
            {
                string contents = System.IO.File.ReadAllText(metadataFile);
                // An empty file falls through to the attribute-based version.
                if (!String.IsNullOrEmpty(contents))
                {
                    return new Version(contents.Trim());
                }
            }
            // With no AssemblyFileVersion attribute, the assembly version is used instead.
            string fileVersion = ExtractAssemblyAttribute<AssemblyFileVersionAttribute>(assembly, att => att.Version);
            return String.IsNullOrEmpty(fileVersion) ? assembly.GetName().Version : new Version(fileVersion);
        }

        private static string ExtractAssemblyDescription(Assembly assembly)
        {
            return ExtractAssemblyAttribute<AssemblyDescriptionAttribute>(assembly, att => att.Description);
        }

        private static string ExtractAssemblyProduct(Assembly assembly)
        {
            return ExtractAssemblyAttribute<AssemblyProductAttribute>(assembly, att => att.Product);
        }

        private static string ExtractAssemblyCopyright(Assembly assembly)
        {
            return ExtractAssemblyAttribute<AssemblyCopyrightAttribute>(assembly, att => att.Copyright);
        }

        private static string ExtractAssemblyCompany(Assembly assembly)
        {
            return ExtractAssemblyAttribute<AssemblyCompanyAttribute>(assembly, att => att.Company);
        }

        private static string ExtractAssemblyInformationalVersion(Assembly assembly)
        {
            return ExtractAssemblyAttribute<AssemblyInformationalVersionAttribute>(
                assembly,
                att => att.InformationalVersion
                );
        }

        private static string ExtractAssemblyAttribute<T>(Assembly assembly, Func<T, string> extractFunc) where T : Attribute
        {
            // Inherited attributes are not searched, and only the first match is passed to the
            // delegate.
            Object[] atts = assembly.GetCustomAttributes(typeof (T), false);
            // A missing attribute gives String.Empty, never null.
            if (atts.Length == 0) return String.Empty;
            return extractFunc((T) atts[0]);
        }

        /// <summary>
        /// Built from the entry assembly during type initialization, before any SetAppAssembly
        /// call.
        /// </summary>
        private static AppInfo s_instance = new AppInfo();
        private readonly string m_productName;
        private readonly Version m_version;
        private readonly string m_title;
        private readonly string m_copyright;
        private readonly string m_description;
        private readonly string m_company;
        private readonly string m_informationalVersion;
        /// <summary>
        /// Non-null only for an instance constructed with a null assembly.
        /// </summary>
        private readonly Exception m_error;
    }
}
