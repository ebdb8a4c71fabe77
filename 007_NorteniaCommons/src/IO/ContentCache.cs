/*
 * Caches content under URIs as files in one directory, each normally written as a plain-text
 * header followed by the encrypted body. The header records the scheme, a content hash and the
 * original length. Store hashes and measures the content, writes the header and then streams the
 * content through the encryption provider. Find reads the header back, can check it against a
 * ContentSpec without decrypting, and returns a decrypting stream, or the raw stream when no
 * header parses. Cache operations lock on the current directory object.
 */
using System;
using System.IO;
using System.Text;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Util;
using Nortenia.Encryption;

namespace Nortenia.Commons.IO
{
	public class ContentCache : IContentCache, IContentSource
	{
		/// <summary>
		/// Header text has the form "[scheme|hash|length]", for example "[1|abc|42]".
		/// </summary>
		public class Header
		{
			public Header(byte encryptionScheme, string hash, long originalContentLength)
			{
				m_encryptionScheme = encryptionScheme;
				m_hash = hash;
				m_originalContentLength = originalContentLength;
			}

			public byte EncryptionScheme
			{
				get { return m_encryptionScheme; }
			}

			public string Hash
			{
				get { return m_hash; }
			}

			public long OriginalContentLength
			{
				get { return m_originalContentLength; }
			}

			public override string ToString()
			{
				return string.Format("[{0}|{1}|{2}]", m_encryptionScheme, m_hash, m_originalContentLength);
			}

			/// <summary>
			/// Clips the decoded text at the first ']' and keeps its length for the caller. For
			/// "[1|abc|42]xyz" the index is 9, the kept text is "[1|abc|42]" (10 characters), and
			/// the tokens are "1", "abc" and "42". Null means no header or a corrupt one.
			/// </summary>
			private static Header Parse(byte[] headerBytes, out int actualHeaderBytesLength)
			{
				actualHeaderBytesLength = 0;
				string headerStr = Encoding.UTF8.GetString(headerBytes);
				if (false == headerStr.StartsWith("[")) return null;

				//Now clip off any trailing gibberish
				int finalBracketIndex = headerStr.IndexOf(']');
				if (finalBracketIndex == -1) return null; // Corrupt header
				headerStr = headerStr.Substring(0, finalBracketIndex + 1);
				actualHeaderBytesLength = headerStr.Length;

				string[] tokens = headerStr.Split(new char[] {'[', '|', ']'}, StringSplitOptions.RemoveEmptyEntries);
				if (tokens.Length != 3) return null; // Corrupt header

				byte encryptionScheme = byte.Parse(tokens[0]);
				string hash = tokens[1];
				long originalContentLength;
				if (false == long.TryParse(tokens[2], out originalContentLength))
					return null; // Corrupt header
				return new Header(encryptionScheme, hash, originalContentLength);
			}

			/// <summary>
			/// Reads up to MaxHeader bytes from the start and then seeks, so the stream must be
			/// seekable. With consumeHeaderBytes and a parsed header it leaves the position just
			/// after the closing ']'; otherwise it rewinds to 0 so the whole file reads as content.
			/// </summary>
			public static Header Read(Stream input, bool consumeHeaderBytes)
			{
				byte[] headerBytes = new byte[MaxHeader];
				input.Read(headerBytes, 0, MaxHeader);

				Header header = null;

				int actualHeaderBytesLength = 0;
				header = Parse(headerBytes, out actualHeaderBytesLength);

				int bytesToSkip = consumeHeaderBytes && null != header ? actualHeaderBytesLength : 0;
				input.Seek(bytesToSkip, SeekOrigin.Begin);

				return header;
			}

			private static readonly int MaxDigitsInLong = long.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture).Length;
			/// <summary>
			/// Upper bound on the header size: the hash length plus the 19 digits of long.MaxValue
			/// plus the overhead. For a 32-character hash this gives 32 + 19 + 5 = 56 bytes.
			/// </summary>
			public static readonly int MaxHeader = (HashCalculator.ComputeStringContentHash("dummy").Length + MaxDigitsInLong + HeaderFormatOverhead);

			/// <summary>
			/// Counts the two brackets, the two separators and the single scheme digit.
			/// </summary>
			private const int HeaderFormatOverhead = 5; // [|{longVal chars}|]
			private readonly byte m_encryptionScheme;
			private readonly string m_hash;
			private readonly long m_originalContentLength;
		}

		private static readonly string CacheEncryptionPassphrase = "CACHE_ENCRYPTION_PASSPHRASE";
		/// <summary>
		/// Shared by every cache that is built without its own provider.
		/// </summary>
		public static readonly IEncryptionProvider DefaultEncryptionProvider = new RijndaelEncryption(CacheEncryptionPassphrase);

		private IDirectoryInfo m_cacheDir;
		private readonly IEncryptionProvider m_encryptionProvider;

		public ContentCache(IDirectoryInfo cacheDir, IEncryptionProvider encryptionProvider = null)
		{
			m_cacheDir = cacheDir;
			// A null provider falls back to the shared default, so m_encryptionProvider is never
			// null here.
			m_encryptionProvider = encryptionProvider ?? DefaultEncryptionProvider;
		}

		public int Size
		{
			get { return m_cacheDir.FileCount; }
		}

		public IDirectoryInfo Directory
		{
			get { return m_cacheDir; }
			set { m_cacheDir = value; }
		}

		private static string DeriveFilenameFromUri(string uri)
		{
			// Slashes become '+' so a URI such as "a/b/c" maps to the single flat file name
			// "a+b+c".
			return uri.Replace('/', '+');
		}

		public void Store(string uri, string content)
		{
			byte[] contentBytes = Encoding.UTF8.GetBytes(content);
			Store(uri, new MemoryStream(contentBytes));
		}

		/// <summary>
		/// The file handle is looked up outside the lock. Only the write itself is serialized
		/// against other cache operations on the same directory object.
		/// </summary>
		public void Store(string uri, Stream content)
		{
			string filename = DeriveFilenameFromUri(uri);
			IFileInfo outputFile = m_cacheDir.GetFile(filename);

			// ReSharper disable once SuspiciousLockOverFieldWrite
			lock (m_cacheDir)
			{
				WriteEncryptedFile(content, outputFile, m_encryptionProvider);
			}
		}

		public static void WriteEncryptedFile(Stream content, IFileInfo outputFile, IEncryptionProvider encryptionProvider)
		{
			// The header's hash and length are computed from the content stream before any bytes
			// reach the file.
			byte[] headerBytes = GenerateHeaderBytes(content);

			// Write out the stream as usual
			using (Stream contentFileStream = outputFile.OpenCreate())
			{
				// Write the header to indicate that the file is encrypted
				contentFileStream.Write(headerBytes, 0, headerBytes.Length);

				// Wrap the plain output stream in an encryption stream
				using (Stream encryptedOutputStream = encryptionProvider.GetEncryptionStream(contentFileStream))
				{
					IOUtility.StreamTransfer(content, encryptedOutputStream);
				}
			}
		}

		/// <summary>
		/// Always writes scheme 1, which Find treats as encrypted.
		/// </summary>
		private static byte[] GenerateHeaderBytes(Stream content)
		{
			string hash = HashCalculator.ComputeFileContentHash(content, false);
			long length = IOUtility.CalcLength(content);
			Header header = new Header(1, hash, length);
			string headerStr = header.ToString();
			return Encoding.UTF8.GetBytes(headerStr);
		}

		public void Clear()
		{
			// ReSharper disable once SuspiciousLockOverFieldWrite
			lock (m_cacheDir)
			{
				// Each file's Delete goes back through its parent directory, so this empties the
				// directory one entry at a time.
				foreach (IFileInfo file in m_cacheDir.GetFiles())
				{
					file.Delete();
				}
			}
		}

		public Stream Find(string uri)
		{
			IFileInfo contentEntry = FindFile(uri);

			// ReSharper disable once SuspiciousLockOverFieldWrite
			lock (m_cacheDir)
			{
				// The returned stream is left open for the caller. With a scheme-1 header it is
				// wrapped for decryption after the header bytes are skipped; otherwise it is
				// returned rewound to its start.
				if (contentEntry.Exists)
				{
					Stream contentFileStream = contentEntry.OpenRead();
					Header header = Header.Read(contentFileStream, true);
					if (null != header && 1 == header.EncryptionScheme)
					{
						return m_encryptionProvider.GetDecryptionStream(contentFileStream);
					}

					// No header so assume unencrypted
					return contentFileStream;
				}

				return null;
			}
		}

		private IFileInfo FindFile(string uri)
		{
			string filename = DeriveFilenameFromUri(uri);

			// ReSharper disable once SuspiciousLockOverFieldWrite
			lock (m_cacheDir)
			{
				return m_cacheDir.GetFile(filename);
			}
		}

		public Stream Find(ContentSpec spec)
		{
			bool existsButIsDifferent;
			return Find(spec, out existsButIsDifferent);
		}

		/// <summary>
		/// Returns null when the entry is missing or does not match the spec, and sets
		/// existsButIsDifferent only in the mismatch case. A parsed header is checked against its
		/// recorded length and hash. A headerless file is checked by its real length and a freshly
		/// computed hash.
		/// </summary>
		public Stream Find(ContentSpec spec, out bool existsButIsDifferent)
		{
			existsButIsDifferent = false;

			IFileInfo contentEntry = FindFile(spec.Uri);
			if (!contentEntry.Exists)
				return null;

			Stream fileStream = contentEntry.OpenRead();

			if (fileStream == null)
				return null;

			Header header = Header.Read(fileStream, true);
			if (header != null)
			{
				// Does the file correspond with the content spec
				if (!Matches(header, spec))
				{
					existsButIsDifferent = true;
				}
			}
			else
			{
                // Check if the file size matches as a sanity check.
			    if (!Matches(contentEntry, spec))
			    {
			        // The same uri has been used for a number of different contents.
			        existsButIsDifferent = true;
			    }
			}

			if (existsButIsDifferent)
			{
				// On a mismatch the stream opened here is closed, because the caller gets nothing
				// to dispose.
				fileStream.Dispose();
				return null;
			}

			if (null != header && 1 == header.EncryptionScheme)
			{
				return m_encryptionProvider.GetDecryptionStream(fileStream);
			}

			return fileStream;
		}

		private static bool Matches(IFileInfo file, ContentSpec contentSpec)
		{
			long expectedLength = contentSpec.Size;
			// A spec Size of 0 skips the length check, and an empty spec Hash skips the hash
			// check, so a spec with neither always matches.
			if (0 != expectedLength && file.Length != expectedLength)
			{
				return false;
			}

			if (false == string.IsNullOrEmpty(contentSpec.Hash))
			{
				string hash = HashCalculator.ComputeFileContentHash(file);
				if (hash != contentSpec.Hash)
				{
					return false;
				}
			}

			return true;
		}

		private static bool Matches(Header header, ContentSpec contentSpec)
		{
			long expectedLength = contentSpec.Size;
			// Compares against the plaintext length and hash stored in the header, so no
			// decryption is needed.
			if (0 != expectedLength && header.OriginalContentLength != expectedLength)
			{
				return false;
			}

			if (false == string.IsNullOrEmpty(contentSpec.Hash) && header.Hash != contentSpec.Hash)
			{
				return false;
			}

			return true;
		}
	}
}
