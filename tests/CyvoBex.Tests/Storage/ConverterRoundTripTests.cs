/*
 * Checks that the converters between domain objects and their stored data forms keep every value
 * through an XML write and read. Most tests turn a domain object into its data form, pass that
 * through ThroughXml, convert the result back and compare fields with the input. The catalog test
 * uses the catalog converter's own text form instead and compares the text it renders again. No
 * test shares state with another.
 */
using System.Linq;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Data.GameSystem.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Documents;
using Nortenia.CyvoBex.Domain.GameSystems;
using Xunit;

namespace CyvoBex.Tests.Storage
{
  /// <summary>Each converter's output, written as XML and read back, gives the same object.</summary>
  public class ConverterRoundTripTests
  {
    /// <summary>
    /// Writes the data object as XML text and parses a new T from it, so the value returned carries
    /// only what the XML mapping keeps.
    /// </summary>
    private static T ThroughXml<T>( T data )
    {
      return CyvoBexXmlSerializer.FromXml<T>( CyvoBexXmlSerializer.ToXml( data ) );
    }

    [Fact]
    public void DocumentRoundTrip()
    {
      var converter = new DocumentConverter();
      // The assertion below reads OriginalValueAsString, so it compares the text before encoding,
      // not its Base64 form.
      var doc = new Document( "doc1", ContentType.Parse( "text/plain" ), "Rules" ) { Content = Base64EncodedBytes.FromOriginal( "Roll high." ) };

      // Domain object to data, data to XML and back, then back to a domain object: a field dropped
      // by either converter or by the XML mapping shows up in the checks below.
      Document back = converter.FromData( ThroughXml( converter.ToData( doc ) ) );

      Assert.Equal( "doc1", back.Id );
      Assert.Equal( "Rules", back.Name );
      Assert.Equal( doc.ContentType, back.ContentType );
      Assert.Equal( "Roll high.", back.Content.OriginalValueAsString );
    }

    [Fact]
    public void ContentCatalogRoundTrip()
    {
      var root = (CatalogDataNode) CatalogDataNode.CreateRoot();
      var maps = (CatalogDataNode) root.AddChildContainer( "Maps" );
      maps.AddChildObject( new DomainObjectRef( "Keep", "Map", "/store/Map/keep" ) );
      root.AddChildObject( new DomainObjectRef( "Aria", "Character", "/store/Character/aria" ) );
      string text = ContentCatalogConverter.ToString( root );

      ICatalogDataNode back = ContentCatalogConverter.ReadTree( text );

      // Rendering the parsed tree again and matching the first text checks the whole tree shape at
      // once, including the Character reference at root level.
      Assert.Equal( text, ContentCatalogConverter.ToString( back ) );
      // Single() throws unless exactly one child is named Maps and it holds exactly one entry, so
      // this also checks that no node was duplicated or lost.
      ICatalogDataNode keep = back.Children.Single( c => c.DisplayName == "Maps" ).Children.Single();
      Assert.Equal( "/store/Map/keep", keep.DomainObject.URI );
      Assert.Equal( "Map", keep.DomainObject.TypeName );
    }

    [Fact]
    public void GameSystemRoundTrip()
    {
      var converter = new GameSystemConverter( null );
      var system = new GameSystemMetaInfo( "gs1", "Sword Rules", true ) { Author = "Ann", AdaptedBy = "Bo", CopyrightNotice = "(c)", Description = "Swords.", Revision = 3 };
      system.AttributeInventory.Add( new GameSystemAttribute( "str", "Strength", GameSystemAttributeTypeEnum.Number ) { DefaultValue = "10", Formula = "3d6" } );
      system.AddCitation( new Citation( "Core book", "http://127.0.0.1/core" ) );

      GameSystemMetaInfo back = converter.FromData( ThroughXml( converter.ToData( system ) ) );

      // The two arrays list the same eight fields in the same order, so one assertion covers every
      // scalar field of the meta info.
      Assert.Equal( new object[] { "gs1", "Sword Rules", true, "Ann", "Bo", "(c)", "Swords.", 3 },
        new object[] { back.Id, back.Name, back.IsEditable, back.Author, back.AdaptedBy, back.CopyrightNotice, back.Description, back.Revision } );
      GameSystemAttribute attribute = back.AttributeInventory.Single();
      Assert.Equal( new[] { "str", "Strength", "10", "3d6" }, new[] { attribute.Id, attribute.Name, attribute.DefaultValue, attribute.Formula } );
      Assert.Equal( GameSystemAttributeTypeEnum.Number, attribute.AttributeType );
      // Single() also requires that the one citation came back and no other was added.
      Assert.Equal( "http://127.0.0.1/core", back.Citations.Single().Url );
    }

    [Fact]
    public void BoldItalicFontStyleSurvivesTheConverterRoundTrip()
    {
      // Both flags are set, so the test covers the combined style value rather than a single flag.
      var font = new Nortenia.Commons.UI.FontAttributes( "Georgia", 9, System.Drawing.Color.DarkRed ) { IsBold = true, IsItalic = true };

      var back = BaseDomainObjectConverter.FromData( ThroughXml( BaseDomainObjectConverter.ToData( font ) ) );

      Assert.Equal( System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, back.FontStyle );
    }

    [Fact]
    public void RenameWithoutNewContentRoundTrip()
    {
      var rename = new ContentChange( ContentChange.ChangeTypeEnum.Rename, "note1", "Battle notes", null );

      // A Rename with null new content must still survive; the check below relies on
      // ContentChange's own equality to compare type, id, name and content.
      ContentChange back = ContentChangeConverter.FromData( ThroughXml( ContentChangeConverter.ToData( rename ) ) );

      Assert.Equal( rename, back );
    }
  }
}
