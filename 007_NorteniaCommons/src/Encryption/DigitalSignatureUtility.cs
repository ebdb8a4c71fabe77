using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Nortenia.Commons.Encryption
{
  /// <summary>
  /// Provides support for signing and verifying contents of stream and/or embedding them within xml.
  /// </summary>
  public partial class DigitalSignatureUtility : IDigitalSignatureSigner, IDigitalSignatureVerifier
  {
    /// <summary>
    /// Signature Algorithm.
    /// </summary>
    private readonly DSACryptoServiceProvider m_sigAlgorithm = new DSACryptoServiceProvider();

    /// <summary>
    /// Hash Algorithm.
    /// </summary>
    private readonly SHA1 m_hashAlgorithm;

    /// <summary>
    /// Encoding of messages during signing.
    /// </summary>
    private readonly Encoding m_encoding = Encoding.UTF8;

    /// <summary>
    /// Pattern used to output signature algorithm descriptor.
    /// </summary>
    private const string AlgorithmDescriptorFormat = "DSA{0:d}-SHA1";

    /// <summary>
    /// Build class with default key size.
    /// </summary>
    /// <param name="keyInfoXml">key info to use.</param>
    public DigitalSignatureUtility( string keyInfoXml ) : this( keyInfoXml, 512 )
    {
    }

    /// <summary>
    /// Build class with specific key size.
    /// </summary>
    /// <param name="keyInfoXml">key info to use.</param>
    /// <param name="keySize">key/bit size.</param>
    public DigitalSignatureUtility( string keyInfoXml, int keySize )
    {
      // Each instance has its own hash object, and the key comes entirely from keyInfoXml.
      m_hashAlgorithm = new SHA1Managed();
      m_sigAlgorithm = new DSACryptoServiceProvider( keySize );
      // The imported key replaces the one generated by the constructor. A public-only blob is
      // enough to verify, but signing needs the private parameters.
      m_sigAlgorithm.FromXmlString( keyInfoXml );
    }

    /// <summary>
    /// Create a new key.
    /// </summary>
    /// <param name="keySize">key/bit size.</param>
    /// <param name="publicKeyXml">newly created public key in xml format.</param>
    /// <param name="privateKeyXml">newly created private key in xml format.</param>
    /// <param name="algorithmCode">code of algorithm key created for.</param>
    public static void CreateKeyPair( int keySize, out string publicKeyXml, out string privateKeyXml, out string algorithmCode )
    {
      // keySize must be one the DSA provider accepts, otherwise this constructor throws
      // CryptographicException.
      AsymmetricAlgorithm keyPair = new DSACryptoServiceProvider( keySize );
      // false exports the public parameters only; true also exports the private ones.
      publicKeyXml = keyPair.ToXmlString( false );
      privateKeyXml = keyPair.ToXmlString( true );
      // For example, keySize 1024 gives "DSA1024-SHA1".
      algorithmCode = String.Format( AlgorithmDescriptorFormat, keySize );
    }

    /// <summary>
    /// Read in a key-pair xml blob and extract public key.
    /// </summary>
    /// <param name="keyPairXml">keypair in xml blob</param>
    /// <returns>public key in xml format.</returns>
    public static string ExtractPublicKey( string keyPairXml )
    {
      // The generated key is discarded and replaced by the blob, so a public-only blob also works
      // here.
      AsymmetricAlgorithm sigKey = new DSACryptoServiceProvider();
      sigKey.FromXmlString( keyPairXml );
      return sigKey.ToXmlString( false );
    }

    /// <summary>
    /// First hash and then sign the supplied stream.
    /// </summary>
    /// <param name="input">stream to sign.</param>
    /// <param name="xmlKeyInfo">Xml key info.</param>
    /// <returns>output signature.</returns>
    public static string SignAndBase64Encode( StreamReader input, string xmlKeyInfo )
    {
      // The 512 passed on by this constructor does not limit the key, because the key imported
      // from the XML replaces the generated one.
      DigitalSignatureUtility encryption = new DigitalSignatureUtility( xmlKeyInfo );
      return encryption.SignAndBase64Encode( input );
    }

    /// <summary>
    /// Hash supplied stream.
    /// </summary>
    /// <param name="input">stream to hash.</param>
    /// <returns>Output hash.</returns>
    private byte[] Hash( StreamReader input )
    {
      // Hashes the decoded text re-encoded as UTF-8, not the source bytes. A byte order mark or a
      // different source encoding therefore does not change the signature.
      byte[] body = m_encoding.GetBytes( input.ReadToEnd() );
      byte[] hashValue = m_hashAlgorithm.ComputeHash( body );
      return hashValue;
    }

    /// <summary>
    /// Sign supplied stream.
    /// </summary>
    /// <param name="input">stream to sign.</param>
    /// <returns>output signature in binary form.</returns>
    public byte[] Sign( StreamReader input )
    {
      byte[] hashValue = Hash( input );

      // Sign the hash
      DSASignatureFormatter signatureFormatter = new DSASignatureFormatter( m_sigAlgorithm );
      signatureFormatter.SetHashAlgorithm( "SHA1" );
      // The provider signs the 20-byte SHA-1 value directly and rejects hashes of any other
      // length.
      byte[] output = m_sigAlgorithm.CreateSignature( hashValue );

      return output;
    }

    /// <summary>
    /// First hash and then sign the supplied string.
    /// </summary>
    /// <param name="input">string to sign.</param>
    /// <returns>output signature.</returns>
    public string SignAndBase64Encode( string input )
    {
      // The string goes through UTF-8 and back through the reader, so it yields the same hash Hash
      // would compute for that text.
      using ( var memoryStream = new MemoryStream( m_encoding.GetBytes( input ) ) )
      {
        using ( var reader = new StreamReader( memoryStream ) )
        {
          return SignAndBase64Encode( reader );
        }
      }
    }

    /// <summary>
    /// First hash and then sign the supplied stream.
    /// </summary>
    /// <param name="input">stream to sign.</param>
    /// <returns>output signature.</returns>
    public string SignAndBase64Encode( StreamReader input )
    {
      return Convert.ToBase64String( Sign( input ) );
    }

    /// <summary>
    /// First hash and then verify the supplied body against signature.
    /// </summary>
    /// <param name="content">content to verify.</param>
    /// <param name="base64Signature">base64 encoded signature.</param>
    /// <param name="xmlKeyInfo">Xml key info.</param>
    /// <returns>True if valid.</returns>
    public static bool VerifySignature( StreamReader content, string base64Signature, string xmlKeyInfo )
    {
      DigitalSignatureUtility encryption = new DigitalSignatureUtility( xmlKeyInfo );
      return encryption.VerifySignature( content, base64Signature );
    }

    /// <summary>
    /// First hash and then verify signature for supplied string.
    /// </summary>
    /// <param name="input">string to verify.</param>
    /// <param name="base64Signature">base64 encoded signature.</param>
    /// <returns>True if valid.</returns>
    public bool VerifySignature( string input, string base64Signature )
    {
      using ( var memoryStream = new MemoryStream( m_encoding.GetBytes( input ) ) )
      {
        using ( var reader = new StreamReader( memoryStream ) )
        {
          return VerifySignature( reader, base64Signature );
        }
      }
    }

    /// <summary>
    /// First hash and then verify the supplied body against signature.
    /// </summary>
    /// <param name="content">content to verify.</param>
    /// <param name="base64Signature">base64 encoded signature.</param>
    /// <returns>True if valid.</returns>
    public bool VerifySignature( StreamReader content, string base64Signature )
    {
      byte[] hashValue = Hash( content );
      DSASignatureDeformatter signatureDeformatter = new DSASignatureDeformatter( m_sigAlgorithm );
      // A malformed base64 signature throws FormatException instead of returning false.
      byte[] input = Convert.FromBase64String( base64Signature );
      // Checks against the SHA-1 value of the content. A wrong signature returns false.
      return signatureDeformatter.VerifySignature( hashValue, input );
    }

    /// <summary>
    /// Sign supplied xml and return.
    /// </summary>
    /// <param name="xml">xml to sign.</param>
    /// <param name="signatureElementXPath">xpath containing <code>sig</code> element to embed.</param>
    /// <returns>Signature embedded into Xml.</returns>
    public string SignXml( string xml, string signatureElementXPath )
    {
      // The output buffer is the outer block, so it can still be read after the writer has written
      // into it.
      using ( var memoryStream = new MemoryStream() )
      {
        using ( var xmlMemoryStream = new MemoryStream( m_encoding.GetBytes( xml ) ) )
        {
          using ( var reader = new StreamReader( xmlMemoryStream ) )
          {
            using ( var writer = new StreamWriter( memoryStream ) )
            {
              SignXml( reader, signatureElementXPath, writer );
              // The flush is required because the buffer is read before the writer is disposed,
              // and unflushed text would be missing.
              writer.Flush();
              return m_encoding.GetString( memoryStream.ToArray() );
            }
          }
        }
      }
    }

    /// <summary>
    /// Sign supplied xml and write to output
    /// </summary>
    /// <param name="xml">xml to sign.</param>
    /// <param name="signatureElementXPath">xpath containing <code>sig</code> element to embed.</param>
    /// <param name="output">in which sign xml will be written.</param>
    public void SignXml( StreamReader xml, string signatureElementXPath, StreamWriter output )
    {
      XML.XmlEditor doc = new XML.XmlEditor( xml );
      // The signature covers the document text before the signature element is appended.
      string sig = SignAndBase64Encode( XmlText( doc ) );

      // The path is split at its last '/', e.g. "/root/meta/sig" gives "/root/meta" and "sig". A
      // path without '/' makes Substring(0, -1) throw.
      int dividingIndex = signatureElementXPath.LastIndexOf( '/' );
      string xpath = signatureElementXPath.Substring( 0, dividingIndex );
      string elementName = signatureElementXPath.Substring( dividingIndex + 1 );

      doc.AppendSubElement( xpath, elementName, sig );

      doc.Save( output );
    }

    /// <summary>
    /// Verify signature contained in xml at xpath.
    /// </summary>
    /// <param name="xml">xml</param>
    /// <param name="sigXPath">
    /// xpath to the element that contains the Signature
    /// in its value.
    /// </param>
    public bool VerifySignedXml( string xml, string sigXPath )
    {
      using ( var memoryStream = new MemoryStream( m_encoding.GetBytes( xml ) ) )
      {
        using ( var reader = new StreamReader( memoryStream ) )
        {
          return VerifySignedXml( reader, sigXPath );
        }
      }
    }
  }
}
