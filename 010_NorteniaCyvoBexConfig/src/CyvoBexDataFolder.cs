/*
 * Decides which physical directory holds the CyvoBex data and moves that choice between
 * directories. Current resolves the folder from machineConfig.json first, then from the
 * CyvoBexDataFolder line in /user/userConfig.ini, falls back to /user, and creates the directory
 * if it is absent. Its private setter records the choice in machineConfig.json and raises
 * FolderChanged. ChangeFolder and Reset prepare the target with SetupNewDirectory, remap the
 * /etdata virtual directory onto it and then assign Current. SetupNewDirectory reads Current
 * before it is reassigned, so during a change it still sees the old folder.
 */
using System;
using System.IO;
using System.Text;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;

namespace Nortenia.CyvoBex.Config
{
  /// <summary>
  /// This class encapsulates the CyvoBex data folder setting. (The setting is loaded from the machine config file or the user config file.)
  /// </summary>
  public class CyvoBexDataFolder : ICyvoBexDataFolder
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "I want a constant." )]
    private const string CyvoBexDataFolderPropertyName = "CyvoBexDataFolder";
    private readonly IVirtualFileSystem m_virtualFileSystem;
    /// <summary>
    /// Current tries these in order and takes the first usable path, so a folder in the machine
    /// config wins over one in the user config.
    /// </summary>
    private readonly Func<string>[] m_directoryProviders;
    private readonly IFileCopier m_fileCopier;

    public event EventHandler FolderChanged;

    /// <summary>
    /// Create an CyvoBexDataFolder instance.
    /// </summary>
    public CyvoBexDataFolder( IVirtualFileSystem virtualFileSystem, IFileCopier fileCopier )
    {
      m_virtualFileSystem = virtualFileSystem;
      m_directoryProviders = new Func<string>[] { TryMachineConfig, TryUserConfig };
      m_fileCopier = fileCopier;
    }

    /// <summary>
    /// Both stored settings are cleared first, so Current resolves to /user inside
    /// SetupNewDirectory. /user then gets the empty subfolders, and assigning Current writes that
    /// path back into machineConfig.json.
    /// </summary>
    public IDirectoryInfo Reset()
    {
      var newDir = m_virtualFileSystem.GetDirectory( "/user" );
      m_virtualFileSystem.AddMappedDir( "/etdata", newDir );
      RemoveFromMachineConfig();
      RemoveFromUserConfig();
      SetupNewDirectory( newDir.PhysicalName, false );
      Current = newDir;
      return newDir;
    }

    /// <summary>
    /// With migrateData, copies three subfolders and two files by name from the current folder into
    /// newDirectory. Otherwise it only creates the three subfolders and syncs user identity through
    /// the target's userConfig.ini: an existing file supplies five user-essentials values to the
    /// live config, and a missing file is written from the live config.
    /// </summary>
    private void SetupNewDirectory( string newDirectory, bool migrateData )
    {
      var dir = Current.PhysicalName;
      if( migrateData )
      {
        m_fileCopier.CopyDirectory( dir, newDirectory, "store" );
        m_fileCopier.CopyDirectory( dir, newDirectory, "cache" );
        m_fileCopier.CopyDirectory( dir, newDirectory, "resources" );
        m_fileCopier.CopyFile( dir, newDirectory, "CyvoBexUserData.db" );
        m_fileCopier.CopyFile( dir, newDirectory, "userConfig.ini" );
      }
      else
      {
        m_fileCopier.CreateDirectory(Path.Combine(newDirectory, "store" ));
        m_fileCopier.CreateDirectory(Path.Combine(newDirectory, "cache" ));
        m_fileCopier.CreateDirectory(Path.Combine(newDirectory, "resources" ));
        var configFilePath = Path.Combine(newDirectory, "userConfig.ini" );
        if( File.Exists( configFilePath ) )
        {
          var config = new UserEssentialsConfig( new Nortenia.Commons.Config.FlatConfigSource( new Nini.Config.IniConfigSource( configFilePath ) ) );
          config.Load();
          var currConfig = ApplicationConfig.Instance.UserEssentialsConfig;
          currConfig.IsTestUser = config.IsTestUser;
          currConfig.EmailAddress = config.EmailAddress;
          currConfig.RealName = config.RealName;
          currConfig.UserId = config.UserId;
          currConfig.UserName = config.UserName;
        }
        else
        {
          ApplicationConfig.Instance.UserEssentialsConfig.SaveAs(configFilePath);
        }
      }
    }

    /// <summary>
    /// Drops every line that contains the property name anywhere, in a key or in a value, and
    /// rewrites the file only if at least one line was dropped. For example, the lines
    /// 'CyvoBexDataFolder=D:\Data' and 'UserName=x' leave just 'UserName=x' followed by a newline,
    /// because AppendLine ends each kept line with one.
    /// </summary>
    private void RemoveFromUserConfig()
    {
      var userConfig = m_virtualFileSystem.GetFile( ConfigConstants.CurrentUserConfigFile );
      if( !userConfig.Exists )
        return;

      var content = userConfig.ReadIntoString();
      var sb = new StringBuilder();
      bool found = false;
      using( var sr = new StringReader( content ) )
      {
        while( true )
        {
          var line = sr.ReadLine();
          if( null == line )
            break;
          if( line.Contains( CyvoBexDataFolderPropertyName ) )
          {
            found = true;
            continue;
          }
          sb.AppendLine( line );
        }
      }

      if( found )
        userConfig.WriteAllText( sb.ToString() );
    }

    private void WriteMachineConfig(MachineConfig machineConfig)
    {
      var s = Nortenia.Commons.IO.JsonUtility.ToJson(machineConfig);
      var machineConfigFile = m_virtualFileSystem.GetFile( "/user/machineConfig.json" );
      machineConfigFile.WriteAllText( s );
    }

    /// <summary>
    /// Blanks the folder in an existing machine config. With no file or a blank file it writes
    /// nothing. TryMachineConfig treats the cleared value as unset.
    /// </summary>
    private void RemoveFromMachineConfig()
    {
      var machineConfig = ReadMachineConfig();
      if( null == machineConfig )
        return;
      machineConfig.CyvoBexDataFolder = null;
      WriteMachineConfig( machineConfig );
    }

    /// <summary>
    /// A directory counts as holding data only when it has a store subdirectory, one of the three
    /// that SetupNewDirectory creates or copies.
    /// </summary>
    public bool HasData( IDirectoryInfo dir )
    {
      return dir.HasDirectory("store");
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ArgumentNullException.#ctor(System.String,System.String)" )]
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.IO.DirectoryNotFoundException.#ctor(System.String)" )]
    public void ChangeFolder( IDirectoryInfo newDir, bool migrateData )
    {
      if( null == newDir )
        throw new ArgumentNullException( "newDir", "Value for " + CyvoBexDataFolderPropertyName + " cannot be null." );
      if( !newDir.Exists )
        throw new DirectoryNotFoundException( "Value for " + CyvoBexDataFolderPropertyName + " refers to non-existent directory: " + newDir.PhysicalName );
      // The copy or create step runs before /etdata is remapped and the new setting is written, so
      // if it throws, the mapping and the stored setting stay unchanged.
      SetupNewDirectory( newDir.PhysicalName, migrateData );
      m_virtualFileSystem.AddMappedDir( "/etdata", newDir );
      Current = newDir;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Exception.#ctor(System.String,System.Exception)" )]
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Nortenia.Commons.Util.LogHelper.LogErrorFormat(System.Exception,System.String,System.Object[])" )]
    public IDirectoryInfo Current
    {
      // Returns the first provider path that the virtual file system accepts. A provider that
      // returns null is skipped, and a path that makes GetDirectory throw is logged and skipped.
      // With no usable path, /user is used. A missing directory is created on each read, and a
      // failure to create it is logged and rethrown.
      get
      {
        IDirectoryInfo rtn = null;
        foreach( var f in m_directoryProviders )
        {
          var path = f();
          if( null == path )
            continue;
          try
          {
            rtn = m_virtualFileSystem.GetDirectory( path );
          }
          catch( Exception e )
          {
            Logger.LogErrorFormat( e, "Error attempting to use path '{0}' for CyvoBex data folder.", path );
            continue;
          }
          break;
        }
        if( null == rtn )
          rtn = m_virtualFileSystem.GetDirectory( "/user" );
        if( !rtn.Exists )
        {
          Logger.LogInfoFormat( "Creating CyvoBex data folder at: '{0}'.", rtn.PhysicalName );
          try
          {
            rtn.Create();
          }
          catch( Exception e )
          {
            Logger.LogErrorFormat( e, "Error creating CyvoBex data folder at '{0}'.", rtn.PhysicalName );
            throw;
          }
        }
        return rtn;
      }

      [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ArgumentNullException.#ctor(System.String,System.String)" )]
      [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.IO.DirectoryNotFoundException.#ctor(System.String)" )]
      private set
      {
        if( !value.Exists )
          throw new DirectoryNotFoundException( "Value for " + CyvoBexDataFolderPropertyName + " refers to non-existent directory: " + value.PhysicalName );
        var machineConfig = new MachineConfig();
        machineConfig.CyvoBexDataFolder = value.PhysicalName;
        WriteMachineConfig(machineConfig);
        EventUtility.FireEvent(FolderChanged, this, EventArgs.Empty);
      }
    }

    private string TryMachineConfig()
    {
      var machineConfig = ReadMachineConfig();
      if( null == machineConfig )
        return null;
      var value = machineConfig.CyvoBexDataFolder;
      // Blank or whitespace values count as unset, so a folder cleared by RemoveFromMachineConfig
      // falls through to the user config.
      if( string.IsNullOrWhiteSpace( value ) )
        return null;
      else
        return value;
    }

    /// <summary>
    /// Returns null for a missing or blank file. Read and parse errors are logged and rethrown, and
    /// the provider loop in Current does not catch them, because its try covers only GetDirectory.
    /// </summary>
    private MachineConfig ReadMachineConfig()
    {
      var machineConfigFilePath = m_virtualFileSystem.GetFile( "/user/machineConfig.json" );
      if( machineConfigFilePath.Exists )
      {
        try
        {
          var s = machineConfigFilePath.ReadIntoString();
          if( !string.IsNullOrWhiteSpace( s ) )
          {
            return MachineConfig.Deserialize(s);
          }
        }
        catch( Exception e )
        {
          Logger.LogErrorFormat( e, "Error reading config data from '{0}'.", machineConfigFilePath );
          throw;
        }
      }
      return null;
    }

    /// <summary>
    /// Looks up the same key name that RemoveFromUserConfig strips, so after that removal this
    /// returns null.
    /// </summary>
    private string TryUserConfig()
    {
      var userConfigFilePath = m_virtualFileSystem.GetFile( ConfigConstants.CurrentUserConfigFile );
      if( userConfigFilePath.Exists )
      {
        var properties = PropertyReader.FromString( userConfigFilePath.ReadIntoString() );
        var value = properties.GetStringValue( CyvoBexDataFolderPropertyName );
        if( !string.IsNullOrWhiteSpace( value ) )
        {
          return value;
        }
      }
      return null;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Logger needs to be on CyvoBexDataFolder ")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Nortenia.Commons.Util.LogHelper.#ctor(System.String)" )]
    private static readonly LogHelper Logger = new LogHelper( "Nortenia.CyvoBex.Config.CyvoBexDataFolder" );
  }
}
