/*
 * Boots the program helper against a temporary folder tree and checks that logging configured from
 * the app folder writes the start message, that the virtual file system maps /User and the app
 * directory onto real folders, and where the user data folder goes. The app folder comes from a
 * static directory provider, which is reset in finally.
 */
using System;
using System.IO;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;
using Xunit;

namespace CyvoBex.Tests.Commons
{
  public class BootTests
  {
    [Fact]
    public void ProgramHelperStartsLoggingAndMapsTheDataFolders()
    {
      using( var dir = new TempDir() )
      {
        string appDir = dir.Sub( "app" ), logFile = Path.Combine( dir.Path, "boot.log" );
        // A log4net file appender that writes bare messages at INFO and above to logFile.
        File.WriteAllText( Path.Combine( appDir, "logging.config.xml" ),
          "<log4net><appender name=\"File\" type=\"log4net.Appender.FileAppender\"><file value=\"" + logFile + "\" />" +
          "<layout type=\"log4net.Layout.PatternLayout\"><conversionPattern value=\"%message%newline\" /></layout></appender>" +
          "<root><level value=\"INFO\" /><appender-ref ref=\"File\" /></root></log4net>" );
        DirectoryUtility.SetDirectoryProvider( new DirectoryUtility.ExplicitDirectoryProvider( new PhysicalDirectoryInfo( appDir ), null ) );
        try
        {
          var appInfo = new AppInfo( "CyvoBex", "Nortenia", new Version( 2, 0 ), "2.0" );
          var helper = new ProgramHelper( appInfo, new PhysicalDirectoryInfo( dir.Sub( "user" ) ), new PhysicalDirectoryInfo( dir.Sub( "common" ) ), null );
          helper.SetupLogging( true, appInfo );
          var vfs = helper.SetupVirtualFileSystem();

          // Written only after the file system was set up, so reading them back shows that paths
          // resolve to the live folders.
          File.WriteAllText( Path.Combine( helper.UserDataDir.FullName, "note.txt" ), "user data" );
          File.WriteAllText( Path.Combine( appDir, "app.txt" ), "app data" );
          Assert.Equal( "user data", vfs.GetFile( "/User/note.txt" ).ReadIntoString() );
          Assert.Equal( "app data", VirtualFileSystem.AppDirectory.GetFile( "app.txt" ).ReadIntoString() );
          // The user data path ends in company, product and major version: for Version(2, 0) the
          // last part is 2.
          Assert.EndsWith( Path.Combine( "Nortenia", "CyvoBex", "2" ), helper.UserDataDir.FullName );

          // Opened with ReadWrite sharing because the appender may still hold the file open.
          using( var log = new StreamReader( new FileStream( logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) ) )
            Assert.Contains( "CyvoBex started.", log.ReadToEnd() );
        }
        finally
        {
          DirectoryUtility.ResetDirectoryProvider();
        }
      }
    }
  }
}
