/*
 * Locates application and user-data directories through a replaceable static provider, and offers
 * small directory helpers for existence checks, deletion, creation and filtered recursive copying.
 * The static constructor installs DefaultDirectoryProvider, and SetDirectoryProvider swaps it for
 * the whole process. GetUserDataDirectory, GetAppDirectory and GetProductSpecificUserDataDirectory
 * all go through whichever provider is current.
 */
using System;
using System.Deployment.Application;
using System.IO;
using System.Linq;
using System.Reflection;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.IO
{
 /**
  * Utility class to assist in dealing with Directories.
  */
  public static class DirectoryUtility
  {
    public interface IDirectoryProvider
    {
      IDirectoryInfo GetUserDataDirectory();
      IDirectoryInfo GetAppDirectory();
    }

    /// <summary>
    /// Returns exactly the two directories it was given, including null, with no lookup.
    /// </summary>
    public class ExplicitDirectoryProvider : IDirectoryProvider
    {
      private readonly IDirectoryInfo m_appDir;
      private readonly IDirectoryInfo m_userDataDir;

      public ExplicitDirectoryProvider( IDirectoryInfo appDir, IDirectoryInfo userDataDir )
      {
        m_appDir = appDir;
        m_userDataDir = userDataDir;
      }

      public IDirectoryInfo GetAppDirectory()
      {
        return m_appDir;
      }

      public IDirectoryInfo GetUserDataDirectory()
      {
        return m_userDataDir;
      }
    }
    public class DefaultDirectoryProvider : IDirectoryProvider
    {
      /// <summary>
      /// Static, so every DefaultDirectoryProvider shares one cache: the first call fixes the
      /// result for the process, and ResetDirectoryProvider does not clear it.
      /// </summary>
      private static IDirectoryInfo cachedUserDataDirectory = null;
      private static readonly object cachedUserDataDirLock = new object();

      public IDirectoryInfo GetUserDataDirectory()
      {
        // The lock makes concurrent first calls compute and store the directory only once.
        lock (cachedUserDataDirLock)
        {
          if (null != cachedUserDataDirectory)
          {
            return cachedUserDataDirectory;
          }
          else if (ApplicationDeployment.IsNetworkDeployed)
          {
            // When deployed through ClickOnce, the deployment's data directory is used; otherwise
            // the local application data folder is used.
            ApplicationDeployment appDeployment = ApplicationDeployment.CurrentDeployment;
            cachedUserDataDirectory = new PhysicalDirectoryInfo(appDeployment.DataDirectory);
          }
          else
          {
            cachedUserDataDirectory = new PhysicalDirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
          }
          return cachedUserDataDirectory;
        }
      }

      public IDirectoryInfo GetAppDirectory()
      {
        // The entry assembly is tried first; it can be null, for example under an unmanaged host,
        // and only then is the second lambda run.
        return FirstNonNull(
            () => GetAppDirectoryByAssembly(Assembly.GetEntryAssembly()),
            () => GetAppDirectoryByAssembly(Assembly.GetCallingAssembly())
          );
      }       
    }

    /// <summary>
    /// Read by every static lookup; a null provider set here makes those lookups throw
    /// NullReferenceException.
    /// </summary>
    private static IDirectoryProvider s_directoryProvider;

    /**
    * Static initializer that configures it self once class is loaded.
    * Installs the default directory provider.
    */
    static DirectoryUtility()
    {
      ResetDirectoryProvider();
    }

    /**
    * Set the provider used to locate the user data and application directories.
    *
    * @param directoryProvider the provider to use.
    */
    public static void SetDirectoryProvider( IDirectoryProvider directoryProvider ) 
    {
      s_directoryProvider = directoryProvider;
    }

    /**
    * Restore the default directory provider.
    */
    public static void ResetDirectoryProvider() 
    {
      s_directoryProvider = new DefaultDirectoryProvider();
    }

    /**
    * Create a DirectoryInfo that will be located inside PRODUCT_SPECIFIC All Users directory.
    */
    public static IDirectoryInfo GetAllUsersDataDirectory( string companyName, string productName )
    {
      // Gives CommonApplicationData\companyName\productName; the directory is not created here.
      return new PhysicalDirectoryInfo( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData), companyName, productName ) );
    }

    public static IDirectoryInfo GetUserDataDirectory()
    {
      return s_directoryProvider.GetUserDataDirectory();
    }

    /**
    * Create a DirectoryInfo that will be located inside PRODUCT_SPECIFIC User directory.
    */
    public static IDirectoryInfo GetProductSpecificUserDataDirectory( string companyName, string productName )
    {
      // Example: with companyName "A" and productName "B", the result is the provider's user-data
      // path followed by \A\B.
      return new PhysicalDirectoryInfo( Path.Combine( Path.Combine(GetUserDataDirectory().FullName, companyName ), productName ) );
    }

    /**
    * Delete directory if it exists.
    *
    * @param dir the directory to delete.
    */
    public static void DeleteIfExists( string dir )
    {
      if( Directory.Exists( dir ) )
      {
        // The delete is recursive, so contents go too; a missing directory is ignored rather than
        // throwing.
        Directory.Delete( dir, true );
      }
    }

    public static IDirectoryInfo GetAppDirectory()
    {
      return s_directoryProvider.GetAppDirectory();
    }

    private static T FirstNonNull<T>( params Func<T>[] funcs ) where T: class
    {
      // Select is lazy and FirstOrDefault stops at the first non-null result, so later functions
      // run only when earlier ones return null; the result is null when all of them do.
      return funcs.Select(func => func.Invoke()).FirstOrDefault(obj => null != obj);
    }

    private static IDirectoryInfo GetAppDirectoryByAssembly( Assembly assembly )
    {
      // Returning null here lets FirstNonNull move on to the next assembly.
      if( null == assembly ) return null;
      string location = assembly.Location;
      return new PhysicalDirectoryInfo( Path.GetDirectoryName( location ) );
    }

    public static void RequireDirectoryExists( DirectoryInfo dir )
    {
      if( !dir.Exists )
      {
        throw new InvalidStateException( "A required directory is missing: " + dir );
      }
    }

    public static FileInfo GetFile( DirectoryInfo dir, string relativePath )
    {
      // Path.Combine discards dir when relativePath is rooted, so an absolute relativePath is used
      // as it stands.
      string file = Path.Combine( dir.FullName, relativePath );
      return new FileInfo( file );
    }

    public static void Copy( string sourceDirectory, string targetDirectory, Predicate<String> shouldCopy )
    {
      DirectoryInfo source = new DirectoryInfo( sourceDirectory );
      DirectoryInfo target = new DirectoryInfo( targetDirectory );

      Copy( source, target, shouldCopy );
    }

    /// <summary>
    /// shouldCopy filters files and subdirectories alike by name, and a skipped subdirectory is not
    /// descended into. A null predicate copies nothing, though the target is still created.
    /// Existing target files are overwritten.
    /// </summary>
    public static void Copy( DirectoryInfo source, DirectoryInfo target, Predicate<String> shouldCopy )
    {
      //Check if the target directory exists, if not, create it.
      if( false == Directory.Exists( target.FullName ) )
      {
        Directory.CreateDirectory( target.FullName );
      }
      //Copy each file into it’s new directory.
      foreach( FileInfo fi in source.GetFiles() )
      {
        if( null != shouldCopy && shouldCopy( fi.Name ) )
        {
          fi.CopyTo( Path.Combine( target.ToString(), fi.Name ), true );
        }
      }
      // Copy each subdirectory using recursion.
      foreach( DirectoryInfo diSourceSubDir in source.GetDirectories() )
      {
        if( null != shouldCopy && shouldCopy( diSourceSubDir.Name ) )
        {
          // Example: copying source\x with a predicate that accepts "x" creates target\x and
          // recurses into it, applying the same predicate there.
          DirectoryInfo nextTargetSubDir =
              target.CreateSubdirectory( diSourceSubDir.Name );
          Copy( diSourceSubDir, nextTargetSubDir, shouldCopy );
        }
      }
    }

    public static DirectoryInfo CreateIfNecessary( string dir )
    {
      DirectoryInfo info = new DirectoryInfo( dir );
      if( false == info.Exists )
      {
        info.Create();
      }

      return info;
    }
  }
}
