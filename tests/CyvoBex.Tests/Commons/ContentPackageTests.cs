/*
 * Checks that content packages round-trip through zip files. Pack writes two text files, and
 * optionally a manifest, into a temporary source folder and zips them with ContentPackage.Create;
 * the tests then read the entries back through a ContentPackage built over that zip. In the
 * encryption test, the provider is built from the same manifest text that goes into the package.
 * StoredEntry opens the raw zip so the test can confirm the stored bytes differ from the text. The
 * extract test builds its own zip and switches the current directory, because extraction lands
 * relative to it.
 */
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Nortenia.Commons.ContentPackaging;
using Nortenia.Commons.IO;
using Nortenia.ContentPackaging;
using Nortenia.Encryption;
using Nortenia.Commons.Util;
using Xunit;

namespace CyvoBex.Tests.Commons
{
  public class ContentPackageTests
  {
    /// <summary>
    /// Both packed files hold this text, and it is shorter than the text the extract test writes
    /// first, so any leftover tail from an old file would fail the comparison.
    /// </summary>
    private const string Text = "A map of the keep.";

    /// <summary>
    /// Returns the zip's path. A null manifest leaves the .manifest file out, and the name
    /// predicate given to Create answers false for every name.
    /// </summary>
    private static string Pack( TempDir dir, string manifest, IEncryptionProvider encryption )
    {
      // The files sit under a pkg folder, so their entries are read back as "pkg/keep.txt" and
      // "pkg/credits.txt".
      string src = dir.Sub( Path.Combine( "src", "pkg" ) );
      File.WriteAllText( Path.Combine( src, "keep.txt" ), Text );
      File.WriteAllText( Path.Combine( src, "credits.txt" ), Text );
      if( manifest != null )
        File.WriteAllText( Path.Combine( src, ".manifest" ), manifest );
      string zip = Path.Combine( dir.Path, "pkg.zip" );
      ContentPackage.Create( new FileInfo( zip ), new DirectoryInfo( src ), name => false, encryption );
      return zip;
    }

    /// <summary>
    /// Reads keep.txt straight from the zip, not through ContentPackage, so the test sees the bytes
    /// as stored; both separator forms are tried because either may appear in the entry name.
    /// </summary>
    private static string StoredEntry( string zip )
    {
      using( var file = new ZipFile( zip ) )
      using( var reader = new StreamReader( file.GetInputStream( file.GetEntry( "pkg/keep.txt" ) ?? file.GetEntry( "pkg\\keep.txt" ) ) ) )
        return reader.ReadToEnd();
    }

    [Fact]
    public void PlainPackageReadsBackWhatWasAdded()
    {
      using( var dir = new TempDir() )
      {
        string zip = Pack( dir, null, null );
        var package = new ContentPackage( new PhysicalFileInfo( zip ) );
        Assert.Equal( Text, Encoding.UTF8.GetString( package.ReadAllBytes( "pkg/keep.txt" ) ) );
        // GetFile accepts the path with a leading slash.
        Assert.True( package.GetFile( "/pkg/keep.txt" ).Exists );
      }
    }

    [Fact]
    public void EncryptedPackageIsDecryptedThroughTheSchemeItsManifestNames()
    {
      using( var dir = new TempDir() )
      {
        // The same string is parsed to build the provider and written into the package, so the
        // package names the scheme it was encrypted with.
        const string manifest = "URI=urn:test:pkg\nEncryptionSchemeURI=Nortenia.EncryptionScheme.1\nEncryptionData=test\n";
        // Registering first is what lets the registry's Lookup find the scheme by name.
        DerivedSymmetricKeyEncryptionProvider.Register();
        IEncryptionProvider encryption = EncryptionProviderRegistry.Default.Lookup( "Nortenia.EncryptionScheme.1",
          PropertyReader.FromTextReader( new StringReader( manifest ) ) );
        string zip = Pack( dir, manifest, encryption );

        // The raw entry must not equal the text, which shows the content was encrypted on disk and
        // decrypted only by the package.
        Assert.NotEqual( Text, StoredEntry( zip ) );
        var package = new ContentPackage( new PhysicalFileInfo( zip ) );
        Assert.Equal( Text, Encoding.UTF8.GetString( package.ReadAllBytes( "pkg/keep.txt" ) ) );
        // The second file decrypts with the same provider as the first.
        Assert.Equal( Text, Encoding.UTF8.GetString( package.ReadAllBytes( "pkg/credits.txt" ) ) );
      }
    }

    [Fact]
    public void ExtractSkipsFolderEntriesAndReplacesLongerFiles()
    {
      using( var dir = new TempDir() )
      {
        string zip = Path.Combine( dir.Path, "pkg.zip" );
        // The zip is written by hand so it holds a folder entry "pkg/" ahead of the file entry.
        using( var zipStream = new ZipOutputStream( File.Create( zip ) ) )
        {
          zipStream.PutNextEntry( new ZipEntry( "pkg/" ) );
          zipStream.PutNextEntry( new ZipEntry( "pkg/keep.txt" ) );
          byte[] bytes = Encoding.UTF8.GetBytes( Text );
          zipStream.Write( bytes, 0, bytes.Length );
        }
        // Extraction is expected to write pkg/keep.txt here, relative to the current directory set
        // below.
        string output = Path.Combine( dir.Sub( "pkg" ), "keep.txt" );
        string longer = Text + " And the old tower beyond it.";
        string previous = Directory.GetCurrentDirectory();
        // Extract resolves its output against the current directory; the finally block restores it
        // so later tests are not affected.
        Directory.SetCurrentDirectory( dir.Path );
        try
        {
          var package = new ContentPackage( new PhysicalFileInfo( zip ) );
          // A longer file already in place checks that extraction replaces it whole rather than
          // overwriting only its start.
          File.WriteAllText( output, longer );
          package.Extract( true );
          Assert.Equal( Text, File.ReadAllText( output ) );
          // The same longer-file check is repeated for single-entry extraction.
          File.WriteAllText( output, longer );
          package.ExtractToHere( "pkg/keep.txt", true );
          Assert.Equal( Text, File.ReadAllText( output ) );
        }
        finally
        {
          Directory.SetCurrentDirectory( previous );
        }
      }
    }
  }
}
