/*
 * Produces upper-case hex MD5 digests of streams, files and UTF-8 strings, and a per-machine hash
 * of a lowercased path. Every route ends in ComputeFileContentHash, which serializes use of the
 * one shared MD5 instance.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.Commons.Util
{
  public static class HashCalculator
  {
    private const string HEX_FORMAT = "X2";

    /// <summary>
    /// One instance is shared by all callers, and ComputeFileContentHash locks on it because a
    /// HashAlgorithm instance keeps state between calls.
    /// </summary>
    private static readonly HashAlgorithm c_hashFunction = new MD5CryptoServiceProvider();

    private static readonly Encoding c_stringEncoding = new UTF8Encoding();

    private static LogHelper c_logger = new LogHelper( "Nortenia.Commons.Util.HashCalculator" );

    public static string ComputeFileContentHash( IFileInfo file )
    {
      return ComputeFileContentHash( file.OpenRead(), true );
    }

    public static string ComputeFileContentHash( FileInfo file )
    {
      return ComputeFileContentHash( file.OpenRead(), true );
    }

    public static string ComputeFileContentHash( Stream content, bool closeStream )
    {
      lock ( c_hashFunction )
      {
        byte[] result;
        try
        {
          result = c_hashFunction.ComputeHash( content );
        }
        finally
        {
          // Runs even if hashing throws; a stream left open is rewound for reuse, which requires a
          // seekable stream.
          if ( closeStream )
          {
            content.Close();
          }
          else
          {
            content.Seek( 0, SeekOrigin.Begin );
          }
        }

        // MD5 yields 16 bytes, so the result is 32 hex characters.
        return ByteArrayToHexString( result );
      }
    }

    public static string ComputeFileLocationHash( string path )
    {
      Action<Exception> onError = ex => c_logger.LogWarning( "Unable to retrieve computer identifier: " + ex );
      string uid = FirstAvailable( onError,
                                   () => ComputerInfo.UniqueId,
                                   () => Environment.MachineName );

      // The input is the machine id, a semicolon, then the path lowercased, so paths that differ
      // only in case hash the same.
      string beforeHash = string.Format( "{0};{1}", uid, path.ToLowerInvariant() );
      return ComputeStringContentHash( beforeHash );
    }
    
    /// <summary>
    /// Tries each function in order and returns the first non-blank result, passing any exception
    /// to onError and moving on. If every function fails the result is empty, and the location hash
    /// then depends on the path alone.
    /// </summary>
    private static string FirstAvailable( Action<Exception> onError, params Func<string>[] functionsToTry )
    {
      foreach( var f in functionsToTry )
      {
        try
        {
          var x = f();          
          if( string.IsNullOrWhiteSpace( x ) )
          {
            continue;
          }
          return x;
        }
        catch( Exception e )
        {
          if( null != onError )
          {
            onError( e );
          }
          continue;
        }
      }
      
      return string.Empty;
    }

    public static string ComputeStringContentHash( string s )
    {
      byte[] buffer;
      lock ( c_stringEncoding )
      {
        buffer = c_stringEncoding.GetBytes( s );
      }
      return ComputeFileContentHash( new MemoryStream( buffer ), true );
    }

    private static string ByteArrayToHexString( byte[] bytes )
    {
      var result = new StringBuilder( bytes.Length * 2 );
      foreach ( byte t in bytes )
      {
        result.Append( t.ToString( HEX_FORMAT ) );
      }
      return result.ToString();
    }
  }
}
