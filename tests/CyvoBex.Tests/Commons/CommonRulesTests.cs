/*
 * Unit tests that each pin one rule of the shared commons library and share no state. The three
 * settings tests follow one pattern: a property with a given default writes its value into a flat
 * source over an empty INI file in a temporary directory, the source is saved, and a new property
 * reads it through a new source. Because the reader opens the file afresh, a passing test shows
 * the value reached the disk and came back. The other tests check image bounding, XML signing,
 * selection toggling, an in-memory file tree, a flag check and field equality.
 */
using System.Drawing;
using System.IO;
using Nini.Config;
using Nortenia.Commons.Config;
using Nortenia.Commons.Encryption;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Geometry;
using Nortenia.Commons.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.UI;
using Nortenia.Commons.Value;
using Xunit;

namespace CyvoBex.Tests.Commons
{
  public class CommonRulesTests
  {
    [Fact]
    public void FontSettingSurvivesSaveAndReloadOfTheIniFile()
    {
      using( var dir = new TempDir() )
      {
        string ini = Path.Combine( dir.Path, "user.ini" );
        File.WriteAllText( ini, "" );
        // Bold and italic must come back as one combined style, and the half-transparent outline
        // colour shows whether alpha survives, since AreEqualARGB compares all four channels.
        var font = new FontAttributes( "Georgia", 9, Color.DarkRed ) { IsBold = true, IsItalic = true, OutlineColor = Color.FromArgb( 0x80, 1, 2, 3 ), OutlineThickness = 2 };
        var written = new FontConfigProperty( "Presentation", "ActionFont", ConfigScope.PerUser, new FontAttributes( "Arial", 8 ) ) { Value = font };
        var source = new FlatConfigSource( new IniConfigSource( ini ) );
        written.WriteValue( source );
        source.Save();

        var read = new FontConfigProperty( "Presentation", "ActionFont", ConfigScope.PerUser, new FontAttributes( "Arial", 8 ) );
        // The reader's default differs from the written font, so reading the default would fail
        // every assertion below.
        read.ReadValue( new FlatConfigSource( new IniConfigSource( ini ) ) );
        FontAttributes back = read.Value;
        Assert.Equal( "Georgia", back.FamilyName );
        Assert.Equal( 9, back.EmSize );
        Assert.Equal( FontStyle.Bold | FontStyle.Italic, back.FontStyle );
        Assert.True( back.Color.AreEqualARGB( Color.DarkRed ) );
        Assert.True( back.OutlineColor.AreEqualARGB( font.OutlineColor ) );
        Assert.Equal( 2, back.OutlineThickness );
      }
    }

    [Fact]
    public void LargeImageIsBoundByTheSideThatOvershootsByTheLargerRatio()
    {
      // 4000x3000 in 1120x720 overshoots less in pixels but more in ratio by its height.
      Assert.Equal( new Size( 960, 720 ), RectangleUtility.BoundSize( new Size( 4000, 3000 ), new Size( 1120, 720 ) ) );
      // 4000x1000 overshoots by 4000/1120 ≈ 3.57 in width and 1000/720 ≈ 1.39 in height; width
      // wins, so the scale is 1120/4000 = 0.28, giving 1120x280.
      Assert.Equal( new Size( 1120, 280 ), RectangleUtility.BoundSize( new Size( 4000, 1000 ), new Size( 1120, 720 ) ) );
    }

    [Fact]
    public void SignedXmlVerifiesAndATamperedCopyDoesNot()
    {
      string publicKey, privateKey, algorithm;
      // The pair is made fresh each run, so no key is kept in the test.
      DigitalSignatureUtility.CreateKeyPair( 512, out publicKey, out privateKey, out algorithm );
      string signed = new DigitalSignatureUtility( privateKey ).SignXml( "<license><user>ann</user></license>", "/license/signature" );

      var verifier = new DigitalSignatureUtility( publicKey );
      Assert.True( verifier.VerifySignedXml( signed, "/license/signature" ) );
      // Changing only the signed user name must break verification even though the signature
      // element is untouched.
      Assert.False( verifier.VerifySignedXml( signed.Replace( "ann", "bob" ), "/license/signature" ) );
    }

    [Fact]
    public void SettingTurnedOffAgainstATrueDefaultSurvivesSaveAndReload()
    {
      using( var dir = new TempDir() )
      {
        string ini = Path.Combine( dir.Path, "user.ini" );
        File.WriteAllText( ini, "" );
        var written = new BoolConfigProperty( "UXConfig", "PromptToSendError", ConfigScope.User, true ) { Value = false };
        var source = new FlatConfigSource( new IniConfigSource( ini ) );
        written.WriteValue( source );
        source.Save();

        // Reading with a true default means a key left unwritten would come back true, so false
        // proves it was stored.
        var read = new BoolConfigProperty( "UXConfig", "PromptToSendError", ConfigScope.User, true );
        read.ReadValue( new FlatConfigSource( new IniConfigSource( ini ) ) );
        Assert.False( read.Value );
      }
    }

    [Fact]
    public void NewSizeSettingSurvivesSaveAndReload()
    {
      using( var dir = new TempDir() )
      {
        string ini = Path.Combine( dir.Path, "user.ini" );
        File.WriteAllText( ini, "" );
        var written = new SizeConfigProperty( "UXConfig", "SurfaceThumbnailSize", ConfigScope.User, new Size( 100, 100 ) ) { Value = new Size( 200, 150 ) };
        var source = new FlatConfigSource( new IniConfigSource( ini ) );
        written.WriteValue( source );
        source.Save();

        // A reader falling back to its 100x100 default would fail the check against 200x150.
        var read = new SizeConfigProperty( "UXConfig", "SurfaceThumbnailSize", ConfigScope.User, new Size( 100, 100 ) );
        read.ReadValue( new FlatConfigSource( new IniConfigSource( ini ) ) );
        Assert.Equal( new Size( 200, 150 ), read.Value );
      }
    }

    [Fact]
    public void ToggleOnTheSecondSelectedItemRemovesItFromTheSelection()
    {
      var first = new Selectable();
      var second = new Selectable();
      var selection = new Selection();
      selection.Set( first, true );
      selection.Add( second );

      // Selection holds first and second here, so the count of 1 shows only second was removed.
      selection.ToggleItem( second, true );

      Assert.Equal( 1, selection.SelectedCount );
      Assert.False( selection.Contains( second ) );
    }

    private class Selectable : ISelectable
    {
      public bool IsSelected { get; private set; }
      public void Select() { IsSelected = true; }
      public void Deselect() { IsSelected = false; }
      /// <summary>
      /// Returns the new state after flipping.
      /// </summary>
      public bool Toggle() { return IsSelected = !IsSelected; }
    }

    [Fact]
    public void FileDeletedThroughItsDirectoryIsGoneForItsHolderAndCreateAddsItBack()
    {
      IDirectoryInfo root = InMemoryDirectoryInfo.CreateRoot( "root" );
      // The handle is taken before the delete, so the test checks that it follows later changes
      // made through its directory.
      IFileInfo held = root.GetFile( "notes.txt" );
      held.Create();
      root.DeleteFile( "notes.txt" );
      Assert.False( held.Exists );
      // Create on the stale handle must put the file back into the directory, not only into the
      // handle.
      held.Create();
      Assert.True( root.HasFile( "notes.txt" ) );
    }

    [Fact]
    public void ChangeFlagIsNotSetOnlyWhenAbsent()
    {
      Assert.False( ContentChange.ChangeTypeEnum.Rename.IsNotSet( ContentChange.ChangeTypeEnum.Rename ) );
      // Rename is set in itself and absent from UpdatedContent, which gives both outcomes.
      Assert.True( ContentChange.ChangeTypeEnum.Rename.IsNotSet( ContentChange.ChangeTypeEnum.UpdatedContent ) );
    }

    [Fact]
    public void ObjectsDifferingInAPublicFieldAreUnequal()
    {
      Assert.False( EqualsHelper.AreEqual( new Tally { Count = 1 }, new Tally { Count = 2 } ) );
    }

    /// <summary>
    /// Tally overrides no Equals, so the unequal result rests on EqualsHelper comparing the public
    /// field.
    /// </summary>
    private class Tally
    {
      public int Count;
    }
  }
}
