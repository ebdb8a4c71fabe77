/*
 * Prepares the directories and shared services an application needs at startup. The constructor
 * fixes three directories: user data and common data, each laid out as root, company, product and
 * major version, plus the application directory. SetupLogging sets the logs directory under user
 * data, deletes the old log on request and points LoggerFactory at logging.config.xml in the
 * application directory. SetupVirtualFileSystem builds a VirtualFileSystem over the three
 * directories and installs it as the default. LogAndReportFatalError writes fatal.log only once
 * SetupLogging has set the logs directory, then shows an error box through the dialog factory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using log4net;
using Nortenia.CommonInterfaces.IO;
using Nortenia.ContentPackaging;
using Nortenia.Commons.ContentPackaging;
using Nortenia.Commons.IO;
using Nortenia.Commons.UI;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Simple helper class with methods to help setup basic components for most programs.
  /// eg. setting up logging.
  /// </summary>
  public class ProgramHelper
  {
    /// <summary>
    /// Created by SetupLogging and null until then.
    /// </summary>
    private LogHelper m_logger;
    private readonly IDirectoryInfo m_userDataDir;
    private readonly IDirectoryInfo m_commonDataDir;
    private readonly IDirectoryInfo m_appDir;
    private IDirectoryInfo m_logsDir;
    private readonly IDialogFactory m_dialogFactory;
    private readonly AppInfo m_appInfo;

    /// <summary>
    /// Utility constructor that uses root applications dirs for user and common directories.
    /// </summary>
    public ProgramHelper( AppInfo appInfo, IDialogFactory dialogFactory )
      : this( appInfo, null, null, dialogFactory )
    {
    }

    /// <summary>
    /// A null root falls back to a special folder: LocalApplicationData for user data and
    /// CommonApplicationData for shared data.
    /// </summary>
    public ProgramHelper( AppInfo appInfo, IDirectoryInfo userDataRoot, IDirectoryInfo commonDataRoot, IDialogFactory dialogFactory )
    {
      m_appInfo = appInfo;
      m_dialogFactory = dialogFactory;

      if( null == userDataRoot )
      {
        userDataRoot = new PhysicalDirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
      }

      m_userDataDir = MakeDataDirectory( userDataRoot, appInfo.CompanyName, appInfo.ProductName, appInfo.ProductVersion );

      if (null == commonDataRoot)
      {
        commonDataRoot = new PhysicalDirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
      }

      m_commonDataDir = MakeDataDirectory(commonDataRoot, appInfo.CompanyName, appInfo.ProductName, appInfo.ProductVersion);

      m_appDir = new PhysicalDirectoryInfo(DirectoryUtility.GetAppDirectory().FullName);
      if (!m_appDir.Exists) m_appDir.Create();
    }

    public static IDirectoryInfo MakeDataDirectory(IDirectoryInfo root, string companyName,
                                                                  string productName, Version version)
    {
      IDirectoryInfo dataDir =
          root.
            CreateSubdirectory(companyName).
            CreateSubdirectory(productName).
            CreateSubdirectory(version.ToString(1));
      // Create runs only when the directory is missing, so repeated startups reuse it.
      if (!dataDir.Exists) dataDir.Create();
      return dataDir;
    }

    public void SetupLogging( bool clearLog, AppInfo appInfo )
    {
      m_logger = new LogHelper( System.Windows.Forms.Application.ProductName + ".Main" );

      //create a log sink that will write all log messages to "[ProductName.]log"
      m_logsDir = new PhysicalDirectoryInfo(DirectoryUtility.CreateIfNecessary(Path.Combine(m_userDataDir.FullName, "logs")));
      // Spaces are removed from the product name, so for "My App" the log file deleted below is
      // MyApp.log.
      string baseLogFileName = System.Windows.Forms.Application.ProductName.Replace(" ", "");


      string logConfigFile = Path.Combine( m_appDir.FullName, "logging.config.xml" );

      // Early SetupLogging occurs early in start to ensure log is starting from left
      // but this means no IVirtualFileSystem so it needs to be raw file system based
      if( clearLog )
      {
        Executor.SafeExec( delegate
                           {
                             //delete the existing log file, if any
                             IFileInfo logFile = m_logsDir.GetFile(baseLogFileName + ".log");
                             if (logFile.Exists)
                             {
                               logFile.Delete();
                             }
                           } );
      }

      //watch the logging config file for changes.
      LoggerFactory.Default.ConfigureAndWatch( new PhysicalFileInfo( logConfigFile ), m_logsDir, baseLogFileName );

      m_logger.LogInfoFormat( "{0} started.  Version = {1} ({2}). Launched from {3}.",
                    appInfo.ProductName,
                    appInfo.InformationalVersion,
                    appInfo.ProductVersion,
                    appInfo.ExecutablePath );
    }

    public IVirtualFileSystem SetupVirtualFileSystem()
    {
      VirtualFileSystem virtualFileSystem =
          new VirtualFileSystem( m_userDataDir, m_commonDataDir, m_appDir );

      // Default is assigned before the resolver is added, since AddResolver below is called
      // through Default and so reaches this instance.
      VirtualFileSystem.Default = virtualFileSystem;

      DerivedSymmetricKeyEncryptionProvider.Register();

      VirtualFileSystem.Default.AddResolver(new ContentPackageAwarePathResolver());

      return virtualFileSystem;
    }

    public void LogAndReportFatalError(System.Exception ex)
    {
      LogAndReportFatalError("UnexpectedAppShutdown", ex);
    }

    public void LogAndReportFatalError(string msg, System.Exception ex)
    {
      string str;

      // m_logsDir is set only by SetupLogging; before that, no file is written and the message
      // asks for the error itself rather than a file.
      if (null != m_logsDir)
      {
        string path = Path.Combine(m_logsDir.FullName, "fatal.log");
        // FileMode.Create replaces any earlier fatal.log, so it holds only the latest failure.
        var fileStream = new FileStream(path, FileMode.Create);
        var writer = new StreamWriter(fileStream);

        // Only the type name, message and stack trace of the outer exception are written; inner
        // exceptions are not.
        writer.WriteLine("Uncaught exception: " + ex.GetType().Name + ", " + ex.Message);
        writer.WriteLine(ex.StackTrace);
        writer.Close();

        str = string.Format("{0} has encountered an error." + Environment.NewLine +
                            "Please report the contents of " + path + " to {1}." + Environment.NewLine +
                            "We apologize for the inconvenience and will remedy this as soon as possible.",
                            m_appInfo.ProductName, m_appInfo.SupportEmail);
      }
      else
      {
        str = string.Format("{0} has encountered an error." + Environment.NewLine +
                            "Please report this error to {1}." + Environment.NewLine +
                            "We apologize for the inconvenience and will remedy this as soon as possible.",
                            m_appInfo.ProductName, m_appInfo.SupportEmail);
      }

      if (!string.IsNullOrEmpty(str))
      {
        // The error box is shown in both cases, since either branch leaves str non-empty.
        IMessageBox messageBox = m_dialogFactory.CreateMessageBox();
        messageBox.ShowError(str);
      }
    }

    public IDirectoryInfo UserDataDir
    {
      get
      {
        return m_userDataDir;
      }
    }
  }
}
