/*
 * Signs stream input as raw bytes or Base64 text, or signs XML given a parent XPath.
 */
using System.IO;

namespace Nortenia.Commons.Encryption
{
	public interface IDigitalSignatureSigner
	{
		byte[] Sign(StreamReader input);
		string SignAndBase64Encode(StreamReader input);
		void SignXml(StreamReader xml, string parentXPath, StreamWriter output);
		string SignXml(string xml, string parentXPath);
	}
}
