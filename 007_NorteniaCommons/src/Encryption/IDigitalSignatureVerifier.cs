/*
 * Checks content against a Base64 signature, or checks signed XML found through a signature XPath,
 * from either a stream or a string.
 */
using System;
using System.IO;

namespace Nortenia.Commons.Encryption
{
	public interface IDigitalSignatureVerifier
	{
		bool VerifySignature(StreamReader content, String base64Signature);
		bool VerifySignature(string content, String base64Signature);
		bool VerifySignedXml(StreamReader xml, String sigXPath);
		bool VerifySignedXml(string xml, String sigXPath);
	}
}
