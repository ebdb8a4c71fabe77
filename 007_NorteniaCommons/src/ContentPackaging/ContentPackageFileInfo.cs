/*
 * A file node that refers to its zip entry only by index, with -1 meaning no entry, as for
 * placeholders from ContentPackage.GetFile; Exists tests exactly that. Reads go through
 * ContentPackage.OpenRead(long), so each one reopens the archive and gets decrypted bytes. The
 * write, move, replace and delete methods all throw NotSupportedException.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.IO;
using Nortenia.Commons.Lang;
using Nortenia.ContentPackaging;

namespace Nortenia.Commons.ContentPackaging
{
	public class ContentPackageFileInfo : ContentPackageNode, IFileInfo
	{
		private readonly string m_extension;
		/// <summary>
		/// -1 means not yet measured; the first Length call fills it.
		/// </summary>
		private long m_cachedLength = -1;
		private readonly long m_entryIndex = -1;

		public ContentPackageFileInfo(ContentPackage package, string name, ZipEntry entry, IContentPackageNode parent)
			: base(package, name, parent)
		{
			if (entry != null)
			{
				m_entryIndex = entry.ZipFileIndex;
				// Taken from the entry's full name, such as ".png" for img/logo.png; it stays null
				// when there is no entry.
				m_extension = Path.GetExtension(entry.Name);
			}
		}

		public string Extension
		{
			get { return m_extension; }
		}

		public override bool Exists
		{
			get { return m_entryIndex != -1; }
		}

		public override bool IsFile
		{
			get { return true; }
		}

		public override bool IsDirectory
		{
			get { return false; }
		}

		public Stream OpenRead()
		{
			try
			{
				// Errors are rethrown with the entry index and full name attached.
				return Package.OpenRead(m_entryIndex);
			}
			catch (Exception e)
			{
				throw new ApplicationException(String.Format("Error reading zip entry {0} for {1}.", m_entryIndex, FullName), e);
			}
		}

		public StreamReader OpenText()
		{
			// The reader owns the stream and closes it when the reader is disposed.
			return new StreamReader(OpenRead());
		}

		public Stream OpenAppend()
		{
			throw new NotSupportedException();
		}

		public Stream OpenCreate()
		{
			throw new NotSupportedException();
		}

		public long Length
		{
			get
			{
				// The size is measured by reading the whole decrypted stream once, so it is the
				// plaintext length rather than the size in the zip header; later calls reuse the
				// cached value.
				if (m_cachedLength == -1)
				{
					using (Stream stream = OpenRead())
					{
						m_cachedLength = stream.CalcLength();
					}
				}
				return m_cachedLength;
			}
		}

		public DateTime LastWriteTime
		{
			get { throw new NotSupportedException(); }
		}

		public void Delete()
		{
			throw new NotSupportedException();
		}

		public void Replace(IFileInfo fileToReplace, IFileInfo backupOfReplacedFile)
		{
			throw new NotSupportedException();
		}

		public void MoveTo(IFileInfo destination)
		{
			throw new NotSupportedException();
		}

		public void WriteAllText(string s)
		{
			throw new NotSupportedException();
		}

		public void WriteAllText(string s, Encoding encoding)
		{
			throw new NotSupportedException();
		}

		public void WriteAllBytes(byte[] bytes)
		{
			throw new NotSupportedException();
		}

		public void WriteAllFrom(Stream inputStream)
		{
			throw new NotSupportedException();
		}

		public byte[] ReadAllBytes()
		{
			using (Stream stream = OpenRead())
			{
				return stream.ReadAllBytes();
			}
		}

		public string ReadIntoString()
		{
			using (Stream stream = OpenRead())
			{
				return stream.ReadIntoString();
			}
		}

		public string PhysicalName
		{
			get
			{
				throw new NotSupportedException("PhysicalName is not valid on ContentPackageDirectoryInfo.");
			}
		}
	}
}
