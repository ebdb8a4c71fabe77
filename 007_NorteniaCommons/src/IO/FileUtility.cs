/*
 * Helpers that move whole text through the streams of an IFileInfo and cut names out of path
 * strings. WriteAllText and ReadAllText encode with Encoding.Default and copy bytes through
 * IOUtility.StreamTransfer. WriteAllLines and ReadAllLines rely on the default encoding of
 * StreamWriter and StreamReader instead, so text should be read back with the method that matches
 * the one that wrote it. The name helpers build on each other: NameWithoutExtension first strips
 * the directory part through GetSimpleName and then cuts at the last dot.
 */
namespace Nortenia.Commons.IO
{
  using System.IO;
  using System.Text;
  using CommonInterfaces.IO;
  using Commons.Value;

  public static class FileUtility
  {
    /// <summary>
    /// If the file is missing, it is created first and then opened with OpenCreate, which replaces
    /// any earlier content with the encoded bytes of text.
    /// </summary>
    public static void WriteAllText( IFileInfo file, string text )
    {
      if( !file.Exists )
      {
        file.Create();
      }
      using( Stream input = new MemoryStream( Encoding.Default.GetBytes( text ) ) )
      {
        using( Stream output = file.OpenCreate() )
        {
          IOUtility.StreamTransfer( input, output );
        }
      }
    }

    /// <summary>
    /// Copies the whole stream into memory before decoding, so the full file content is held twice,
    /// once as bytes and once as a string.
    /// </summary>
    public static string ReadAllText( IFileInfo file )
    {
      using( Stream input = file.OpenRead() )
      {
        using( MemoryStream output = new MemoryStream() )
        {
          IOUtility.StreamTransfer( input, output );
          var bytes = output.ToArray();
          return Encoding.Default.GetString( bytes );
        }
      }
    }

    /// <summary>
    /// Splits on the line breaks StreamReader recognises. An empty file yields an empty array, and
    /// a last line without a trailing break is still returned.
    /// </summary>
    public static string[] ReadAllLines( IFileInfo file )
    {
      System.Collections.Generic.List<string> strings = new System.Collections.Generic.List<string>();

      using( Stream input = file.OpenRead() )
      {
        using( StreamReader reader = new StreamReader( input ) )
        {
          string line = reader.ReadLine();
          while( null != line )
          {
            strings.Add( line );
            line = reader.ReadLine();
          }
        }
      }

      return strings.ToArray();
    }

    /// <summary>
    /// Opens with OpenCreate, so existing content is replaced. Each entry, including the last, is
    /// followed by a line break.
    /// </summary>
    public static void WriteAllLines( IFileInfo info, string[] content )
    {
      using( Stream output = info.OpenCreate() )
      {
        using( StreamWriter writer = new StreamWriter( output ) )
        {
          foreach( string line in content )
          {
            writer.WriteLine( line );
          }
        }
      }
    }


    /// <summary>
    /// A null FileInfo gives null instead of throwing.
    /// </summary>
    public static string NameWithoutExtension( FileInfo file )
    {
      if( null == file )
      {
        return null;
      }
      return NameWithoutExtension( file.Name );
    }

    /// <summary>
    /// Example: "dir/archive.tar.gz" becomes "archive.tar.gz" and then "archive.tar", because only
    /// the last dot is cut. ".profile" becomes an empty string.
    /// </summary>
    public static string NameWithoutExtension( string filename )
    {
      if( null == filename )
      {
        return null;
      }

      filename = GetSimpleName( filename );

      int extensionIndex = filename.LastIndexOf( '.' );
      if( -1 != extensionIndex )
      {
        filename = filename.Substring( 0, extensionIndex );
      }
      return filename;
    }

    /// <summary>
    /// Keeps what follows the last '/' or '\'. "a/b\c.txt" gives "c.txt". When the separator is the
    /// final character, as in "a/b/", the input is returned unchanged.
    /// </summary>
    public static string GetSimpleName( string filename )
    {
      if( null == filename )
      {
        return null;
      }

      int extensionIndex = filename.LastIndexOfAny( FILEPATH_SEPARATORS );
      if( -1 != extensionIndex && extensionIndex + 1 < filename.Length )
      {
        filename = filename.Substring( extensionIndex + 1 );
      }
      return filename;
    }

    /// <summary>
    /// Extension includes its leading dot, so "report.txt" with extension ".txt" gives "report". A
    /// name with no extension is returned whole.
    /// </summary>
    public static string SimpleNameNoExtension( FileSystemInfo file )
    {
      string filename = file.Name;
      string extension = file.Extension;
      if( string.IsNullOrEmpty( extension ) )
      {
        return filename;
      }

      return filename.Substring( 0, filename.Length - extension.Length );
    }

    /// <summary>
    /// Extension includes its leading dot here too, so the dot is also cut off.
    /// </summary>
    public static string SimpleNameNoExtension( IFileInfo file )
    {
      string filename = file.SimpleName;
      string extension = file.Extension;
      if( string.IsNullOrEmpty( extension ) )
      {
        return filename;
      }

      return filename.Substring( 0, filename.Length - extension.Length );
    }

    /// <summary>
    /// Both separator styles are accepted, whatever the platform.
    /// </summary>
    private static readonly char[] FILEPATH_SEPARATORS = new[] { '/', '\\' };
  }
}
