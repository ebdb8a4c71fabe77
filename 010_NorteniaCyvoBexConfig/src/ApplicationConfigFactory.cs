/*
 * Builds the application's layered settings from up to four INI sources and hands out typed
 * setting groups that all read through one shared hierarchical source. Sources come in as
 * directories, files or ready config sources: each constructor chains to the next, and the last
 * appends every non-null source in argument order, which is roaming user, local user, common, then
 * app. The groups load together on the first call to any group getter and are saved together by
 * Save. A lazily built static instance reads the four files from fixed virtual paths, and Reset
 * drops it so the next access reads them again.
 */
using System.Linq;
using Nortenia.CommonInterfaces.Config;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Config;
using Nortenia.MessagingFramework;

namespace Nortenia.CyvoBex.Config
{
  public class ApplicationConfig : IApplicationConfig
  {
    private static IApplicationConfig s_instance = null;
    private readonly HierarchicalConfigSource m_hierarchicalConfig;
    private readonly IMessagingConfig m_messagingConfig;
    private readonly IPresentationConfig m_presentationConfig;
    private readonly IResourceManagementConfig m_resourceManagementConfig;
    private readonly IServiceConfig m_serviceConfig;
    private readonly ISurfaceConfig m_surfaceConfig;
    private readonly IUserEssentialsConfig m_userEssentialsConfig;
    private readonly IUserPreferencesConfig m_userPreferencesConfig;
    private readonly IUXConfig m_uxConfig;

    private readonly IConfigSet[] m_configs;

    /// <summary>
    /// Both user layers read a file named userConfig.ini, one from the roaming and one from the
    /// local directory, so the two layers differ only by folder.
    /// </summary>
    public ApplicationConfig( AppConfigEnum configVariant, IDirectoryInfo roamingUserConfigDir, IDirectoryInfo localUserConfigDir, IDirectoryInfo commonConfigDir, IDirectoryInfo appConfigDir ) :
      this( configVariant, roamingUserConfigDir.GetFile( "userConfig.ini" ), localUserConfigDir.GetFile( "userConfig.ini" ), commonConfigDir.GetFile( "commonConfig.ini" ), appConfigDir.GetFile( "appConfig.ini" ) )
    {
    }

    /// <summary>
    /// The user files are read or created, so those two layers always yield a source. The common
    /// and app files are read only if present, and a null result for either is dropped by the main
    /// constructor.
    /// </summary>
    public ApplicationConfig( AppConfigEnum configVariant, IFileInfo roamingUserConfigFile, IFileInfo localUserConfigFile, IFileInfo commonConfigFile, IFileInfo appConfigFile ) :
      this( configVariant,
            IniConfigSourceReader.ReadOrCreateConfigSource( roamingUserConfigFile ),
            IniConfigSourceReader.ReadOrCreateConfigSource( localUserConfigFile ),
            IniConfigSourceReader.ReadConfigSourceIfExists( commonConfigFile ),
            IniConfigSourceReader.ReadConfigSourceIfExists( appConfigFile ) )
    {
    }

    /// <summary>
    ///   Create Application config from config sources; null sources are skipped.
    /// </summary>
    /// <param name="configVariant"></param>
    /// <param name="configSources"></param>
    public ApplicationConfig( AppConfigEnum configVariant, params Nini.Config.IConfigSource[] configSources )
    {
      m_configVariant = configVariant;
      m_hierarchicalConfig = new HierarchicalConfigSource();
      // Sources are appended in argument order. With no common or app file the stack holds just
      // the two user layers.
      foreach( var x in configSources.Where( x => null != x ) )
        m_hierarchicalConfig.AppendConfigSource( x );
      m_messagingConfig = new MessagingConfig( m_hierarchicalConfig );
      m_presentationConfig = new PresentationConfig( m_hierarchicalConfig );
      m_resourceManagementConfig = new ResourceManagementConfig( m_hierarchicalConfig );
      m_serviceConfig = new ServiceConfig( m_hierarchicalConfig );
      m_surfaceConfig = new SurfaceConfig( m_hierarchicalConfig );
      m_userEssentialsConfig = new UserEssentialsConfig( m_hierarchicalConfig );

      m_userPreferencesConfig = new UserPreferencesConfig( m_hierarchicalConfig );
      m_uxConfig = new UXConfig( m_hierarchicalConfig );

      // The messaging config is loaded and saved with the others, so its settings (the server
      // address among them) come from the same layers.
      m_configs = new IConfigSet[] { (IConfigSet) m_messagingConfig, m_presentationConfig, m_resourceManagementConfig, m_serviceConfig, m_surfaceConfig, m_userEssentialsConfig, m_userPreferencesConfig, m_uxConfig };
    }

    private AppConfigEnum m_configVariant = AppConfigEnum.Full;
    bool m_configsLoaded = false;
    private void LoadIfNecessary()
    {
      // Locking on the instance makes concurrent first accesses run the loads once: a second
      // caller waits, then sees the flag set and returns.
      lock( this )
        if( !m_configsLoaded )
        {
          foreach( var config in m_configs )
            config.Load();
          // The flag is set only after every load finishes. If one Load throws, the flag stays
          // false and the next getter call loads every group again, including the groups that
          // already succeeded.
          m_configsLoaded = true;
        }
    }

    /// <summary>
    /// Every group getter below first triggers the one-time load, so no caller gets a group before
    /// its values have been read.
    /// </summary>
    public IMessagingConfig MessagingConfig
    {
      get
      {
        LoadIfNecessary();
        return m_messagingConfig;
      }
    }

    public IPresentationConfig PresentationConfig
    {
      get
      {
        LoadIfNecessary();
        return m_presentationConfig;
      }
    }

    public IResourceManagementConfig ResourceManagementConfig
    {
      get
      {
        LoadIfNecessary();
        return m_resourceManagementConfig;
      }
    }

    public IServiceConfig ServiceConfig
    {
      get
      {
        LoadIfNecessary();
        return m_serviceConfig;
      }
    }

    public ISurfaceConfig SurfaceConfig
    {
      get
      {
        LoadIfNecessary();
        return m_surfaceConfig;
      }
    }

    public IUserEssentialsConfig UserEssentialsConfig
    {
      get
      {
        LoadIfNecessary();
        return m_userEssentialsConfig;
      }
    }

    public IUserPreferencesConfig UserPreferencesConfig
    {
      get
      {
        LoadIfNecessary();
        return m_userPreferencesConfig;
      }
    }

    public IUXConfig UxConfig
    {
      get
      {
        LoadIfNecessary();
        return m_uxConfig;
      }
    }

    /// <summary>
    /// The instance is built on the first get under InstanceLock, with the Full variant and the
    /// files at the ConfigConstants paths. Later gets return the same object until the setter or
    /// Reset replaces it.
    /// </summary>
    public static IApplicationConfig Instance
    {
      [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Nortenia.Commons.Util.LogHook.LogError(System.String,System.Exception)" )]
      get
      {
        lock( InstanceLock )
          if( null == s_instance )
          {
            var appConfigFile = Commons.IO.VirtualFileSystem.Default.GetFile( ConfigConstants.AppConfigFile );
            var allUsersConfigFile = Commons.IO.VirtualFileSystem.Default.GetFile( ConfigConstants.AllUsersConfigFile );
            var currUserConfigFile = Commons.IO.VirtualFileSystem.Default.GetFile( ConfigConstants.CurrentUserConfigFile );
            var roamingUserConfigFile = Commons.IO.VirtualFileSystem.Default.GetFile( ConfigConstants.RoamingUserConfigFile );
            // Argument order maps the paths onto layers: /etdata as roaming user, /user as local
            // user, /allusers as common and /app as app.
            s_instance = new ApplicationConfig( AppConfigEnum.Full, roamingUserConfigFile, currUserConfigFile, allUsersConfigFile, appConfigFile );
          }
        return s_instance;
      }
      set
      {
        lock( InstanceLock )
          s_instance = value;
      }
    }

    private static readonly object InstanceLock = new object();
    public AppConfigEnum ConfigVariant { get { return m_configVariant; } set { m_configVariant = value; } }

    /// <summary>
    /// Saves each group in m_configs order and only then the shared hierarchical source. Unlike the
    /// getters, this method does not call LoadIfNecessary.
    /// </summary>
    public void Save()
    {
      foreach( var config in m_configs )
        config.Save();
      m_hierarchicalConfig.Save();
    }

    /// <summary>
    /// Clears the cached instance and its messaging config without taking InstanceLock, so the next
    /// Instance access rebuilds them from the files.
    /// </summary>
    public static void Reset()
    {
      s_instance = null;
      Nortenia.MessagingFramework.MessagingConfig.Instance = null;
    }
  }

  /// <summary>
  /// Virtual paths of the four INI files read by Instance. /etdata is the directory that
  /// CyvoBexDataFolder remaps when the data folder moves.
  /// </summary>
  class ConfigConstants
  {
    public const string AppConfigFile = "/app/appConfig.ini";
    public const string AllUsersConfigFile = "/allusers/commonConfig.ini";
    public const string CurrentUserConfigFile = "/user/userConfig.ini";
    public const string RoamingUserConfigFile = "/etdata/userConfig.ini";
  }
}
