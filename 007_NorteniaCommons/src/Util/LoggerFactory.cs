/*
 * Supplies ILogger instances by type name, backed by log4net unless a logger has been registered
 * for that name. It also configures log4net from an XML file and then watches that file, and a
 * shared instance is exposed through Default.
 */
using System;
using Nortenia.CommonInterfaces.IO;


namespace Nortenia.Commons.Util
{
  /// <summary>
  /// A logger controller that coordinates <see cref="ILog"/> instances in the system
  /// </summary>
  internal class LoggerImpl : ILogger
  {
    private readonly log4net.ILog m_logger;

    /// <summary>
    /// Each method forwards the message unchanged to the log4net logger of the same level.
    /// </summary>
    public LoggerImpl( log4net.ILog logger )
    {
      m_logger = logger;
    }
    
    public void Error(string msg)
    {
      m_logger.Error( msg );
    }

    public void Warn(string msg)
    {
      m_logger.Warn( msg );
    }
    
    public void Debug(string msg)
    {
      m_logger.Debug( msg );
    }

    public void Info(string msg)
    {
      m_logger.Info( msg );
    }
  }

  public class LoggerFactory : ILoggerFactory
  {
    private static readonly ILoggerFactory m_defaultLogger = new LoggerFactory();

    public static ILoggerFactory Default
    {
      get
      {
        return m_defaultLogger;
      }
    }

    #region LogHelper functions

    /// <summary>
    /// Configures and watches the specified log configuration file.
    /// </summary>
    /// <param name="logConfigFile">The log configuration file.</param>
    public void ConfigureAndWatch( IFileInfo logConfigFile )
    {
      if( ! logConfigFile.Exists )
      {
        // A missing file is only reported on standard error, and this call configures nothing.
        Console.Error.WriteLine( "Error loading logging config." );
      }
      else
      {
        log4net.Config.XmlConfigurator.ConfigureAndWatch( new System.IO.FileInfo( logConfigFile.FullName ) );
      }
    }

    public void ConfigureAndWatch( IFileInfo logConfigFile, IDirectoryInfo logsDir, string baseLogFileName )
    {
      // Only the configuration file is used; logsDir and baseLogFileName are not read.
      ConfigureAndWatch( logConfigFile );
    }

    #endregion

    #region LogHelpers related functions

    private readonly System.Collections.Generic.Dictionary<string, ILogger> m_registeredLogHelpers =
      new System.Collections.Generic.Dictionary<string, ILogger>();
    
    public void LoggerFor( Type type, ILogger helper )
    {
      // Registers under the type's full name, so string lookups must use the namespace-qualified
      // name.
      LoggerFor( type.FullName, helper );
    }

    public void LoggerFor( string type, ILogger helper )
    {
      m_registeredLogHelpers[ type ] = helper;
    }

    public ILogger LoggerFor( string type )
    {
      if ( m_registeredLogHelpers.ContainsKey( type ) )
      {
        return m_registeredLogHelpers[ type ];
      }
      else
      {
        // Unregistered names get a fresh wrapper on every call, and the result is not stored.
        return new SafeLogger( new LoggerImpl( log4net.LogManager.GetLogger( type ) ) );
      }
    }

    #endregion
  }
}
