using System.IO;
using CyvoBex.Tests.Commons;
using Nortenia.CommonInterfaces.Config;
using Nortenia.Commons.Config;
using Nortenia.Commons.IO;
using Nortenia.CyvoBex.Config;
using Xunit;

namespace CyvoBex.Tests.Domain
{
  public class ConfigTests
  {
    /// <summary>
    /// ApplicationConfig exists once per process (MessagingConfig allows one instance), so the
    /// saved value is read back through a fresh stack of the same files.
    /// </summary>
    [Fact]
    public void SettingsComeFromTheLayersAndASavedSettingReadsBack()
    {
      using( var dir = new TempDir() )
      {
        string user = dir.Sub( "user" ), common = dir.Sub( "common" ), app = dir.Sub( "app" );
        File.WriteAllText( Path.Combine( app, "appConfig.ini" ),
          "[Services]\nDataServicesBaseUrl = http://127.0.0.1:1/app\nMessagingServicesBaseUrl = http://127.0.0.1:1/app\n" );
        File.WriteAllText( Path.Combine( common, "commonConfig.ini" ),
          "[Services]\nMessagingServicesBaseUrl = http://127.0.0.1:1/common\n[Messaging]\nServerUrl = http://127.0.0.1:1/request.ashx\n" );
        var vfs = new VirtualFileSystem( new PhysicalDirectoryInfo( user ), new PhysicalDirectoryInfo( common ), new PhysicalDirectoryInfo( app ) );

        // Layers as ApplicationConfig.Instance stacks them: data folder, user, all users, app.
        var config = new ApplicationConfig( AppConfigEnum.Production, new CyvoBexDataFolder( vfs, null ).Current,
          vfs.GetDirectory( "/user" ), vfs.GetDirectory( "/allusers" ), vfs.GetDirectory( "/app" ) );
        Assert.Equal( "http://127.0.0.1:1/request.ashx", config.MessagingConfig.ServerUrl );
        Assert.Equal( "http://127.0.0.1:1/common", config.ServiceConfig.MessagingServicesBaseUrl );
        Assert.Equal( "http://127.0.0.1:1/app", config.ServiceConfig.DataServicesBaseUrl );
        config.ServiceConfig.DataServicesBaseUrl = "http://127.0.0.1:1/user";
        config.ServiceConfig.Save();

        string userFile = Path.Combine( user, "userConfig.ini" );
        var reread = new ServiceConfig( new HierarchicalConfigSource( new Nini.Config.IniConfigSource( userFile ),
          new Nini.Config.IniConfigSource( Path.Combine( common, "commonConfig.ini" ) ), new Nini.Config.IniConfigSource( Path.Combine( app, "appConfig.ini" ) ) ) );
        reread.Load();
        Assert.Equal( "http://127.0.0.1:1/user", reread.DataServicesBaseUrl );
        Assert.Equal( "http://127.0.0.1:1/common", reread.MessagingServicesBaseUrl );
        // A value a lower layer supplies is not copied into the user's file.
        Assert.DoesNotContain( "MessagingServicesBaseUrl", File.ReadAllText( userFile ) );
      }
    }
  }
}
