using System.IO;

namespace Nortenia.Commons.Encryption
{
  public partial class DigitalSignatureUtility
  {
    /// <summary>
    /// Verify signature contained in xml at xpath: the inverse of SignXml.
    /// </summary>
    /// <param name="xml">xml</param>
    /// <param name="sigXPath">xpath to the element that contains the Signature in its value.</param>
    public bool VerifySignedXml( StreamReader xml, string sigXPath )
    {
      XML.XmlEditor doc = new XML.XmlEditor( xml );
      string sig = doc.GetText( sigXPath );
      if ( sig == null || !doc.RemoveNode( sigXPath ) )
        return false;
      return VerifySignature( XmlText( doc ), sig );
    }

    /// <summary>
    /// The document as the editor writes it; SignXml signs this text and VerifySignedXml rebuilds it.
    /// </summary>
    private static string XmlText( XML.XmlEditor doc )
    {
      using ( var writer = new StringWriter() )
      {
        doc.Save( writer );
        return writer.ToString();
      }
    }
  }
}
