/*
 * Presents a zip archive as a read-only tree of directory and file nodes, and can also build such
 * an archive from a folder. The constructor reads the archive once to build the tree and the
 * manifest, and a scheme named by the manifest replaces any provider passed in. Each later read
 * reopens the archive file and copies one whole entry into memory. That copy is decrypted unless
 * the entry's name ends in a protected name. Extraction writes under the current working directory
 * and refuses entry paths that resolve outside it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.ErrorHandling;
using Nortenia.Commons.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.ContentPackaging;
using Nortenia.Encryption;

namespace Nortenia.Commons.ContentPackaging
{
	[Serializable]
	public class ContentPackage
	{
		/// <summary>
		/// Splits a path on either slash and drops empty pieces, so "/a//b/" gives the two segments
		/// a and b, and "/" gives none.
		/// </summary>
		private class ContentPath : IEnumerable<string>
		{
			private readonly string[] m_segments;

			public ContentPath(string path)
			{
				m_segments = path.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
			}

			public int Length
			{
				get { return m_segments.Length; }
			}

			public string this[int i]
			{
				get { return m_segments[i]; }
			}

			IEnumerator<string> IEnumerable<string>.GetEnumerator()
			{
				return GetEnumerator() as IEnumerator<string>;
			}

			public IEnumerator GetEnumerator()
			{ return (m_segments.GetEnumerator()); }
		}

		private static readonly char[] Separators = new[] { '\\', '/' };

		/// <summary>
		/// Entries whose names end with any of these are neither encrypted by Create nor decrypted
		/// on read, so they stay readable without a key; the test is a plain suffix match, so
		/// "extra-credits.txt" also counts.
		/// </summary>
		private static readonly string[] s_protectedEntries = new[] { ".manifest", ".catalog", "credits.txt", "credits.html" };

		private static readonly ILogHelper s_logger = new LogHelper("Nortenia.Commons.ContentPackaging.ContentPackage");
		private static readonly ValueUtility s_valueUtility = new ValueUtility(s_logger);
		private readonly string m_name;
		private readonly IFileInfo m_zipFile;
		private readonly ContentPackageDirectoryInfo m_root;
		private ContentPackageManifest m_manifest;

		private IEncryptionProvider m_encryption;

		public ContentPackage(IFileInfo file)
			: this(file, null, null)
		{
		}

		public ContentPackage(IFileInfo file, string name)
			: this(file, null, name)
		{
		}

		public ContentPackage(IFileInfo file, IEncryptionProvider encryptionProvider)
			: this(file, encryptionProvider, null)
		{
		}

		public ContentPackage(IFileInfo file, IEncryptionProvider encryptionProvider, string name)
		{
			m_zipFile = file;
			m_encryption = encryptionProvider;
			m_name = name;
			using (Stream stream = file.OpenRead())
			{
				ZipFile zip = new ZipFile(stream);
				m_root = BuildTree(zip);
				ReadManifest();
			}
		}

		private void ReadManifest()
		{
			m_manifest = ContentPackageManifest.Find(m_root);
			// Only a manifest naming a scheme changes the provider; otherwise the constructor's
			// provider stays, and if it is null, entries are returned as stored.
			if (m_manifest != null && m_manifest.EncryptionSchemeUri != null)
			{
				m_encryption = EncryptionProviderRegistry.Default.Lookup(m_manifest.EncryptionSchemeUri, PropertyReader.FromDictionary(m_manifest.ToProperties()));
			}
		}

		public string Name
		{
			get { return m_name; }
		}

		public static void Create(FileInfo zipFile, DirectoryInfo sourceDir, Predicate<String> shouldIgnore, IEncryptionProvider encryptionProvider)
		{
			s_valueUtility.InvalidIfNull(sourceDir, "sourceDir");
			// Entry names keep the source folder's own name: for sourceDir C:\data\pkg, the parent
			// C:\data has length 7, plus 1 for the separator gives 8, so C:\data\pkg\a.txt is
			// stored as pkg\a.txt.
			int rootPathLength = sourceDir.Parent.FullName.Length + 1; 
			using (ZipOutputStream outputStream = new ZipOutputStream(zipFile.Create()))
			{
				// Level 0 stores entries without compression.
				outputStream.SetLevel(0);
				ZipDirectory(outputStream, sourceDir, rootPathLength, shouldIgnore, encryptionProvider);
			}
		}

		public Image GetImage(String path)
		{
			// The stream stays open, as GDI+ may read it for the image's lifetime; it is a
			// MemoryStream and holds no handle.
			return Image.FromStream(OpenRead(path));
		}

		public Stream OpenRead(long entryIndex)
		{
			// The archive is opened afresh and closed before returning, which works because the
			// returned stream is an in-memory copy.
			using (Stream stream = m_zipFile.OpenRead())
			{
				ZipFile zip = new ZipFile(stream);
				return OpenRead(zip, entryIndex);
			}
		}

		public Stream OpenRead(ZipFile zip, long entryIndex)
		{
			// ZipFile's indexer takes an int, so larger indices are rejected here rather than cut
			// short by the cast.
			if (entryIndex > Int32.MaxValue)
				throw new ArgumentOutOfRangeException("entryIndex", "Can only accept zip entry indices in the 0-MAXINT range.");
			ZipEntry entry = zip[(int) entryIndex];
			byte[] bytes;
			using (Stream inputStream = zip.GetInputStream(entry))
			{
				bytes = inputStream.ReadAllBytes();
			}
			if (m_encryption != null &&
			    !IsSpecialEntry(entry))
			{
				bytes = m_encryption.Decrypt(bytes);
			}
			return new MemoryStream(bytes);
		}

		private static bool IsSpecialEntry(ZipEntry entry)
		{
			return s_protectedEntries.Any(protectedEntry => entry.Name.EndsWith(protectedEntry));
		}

		public Stream OpenRead(string path)
		{
			// Normalizes the lookup: one leading slash is dropped, backslashes are tried first and
			// then forward slashes, and FindEntry ignores case. For "/img/Logo.png" it tries
			// img\Logo.png and then img/Logo.png, and either matches any casing.
			if (path.Length > 0 &&
				(path[0] == '/' || path[0] == '\\'))
			{
				path = path.Substring(1);
			}
			path = path.Replace('/', '\\');
			using (Stream stream = m_zipFile.OpenRead())
			{
				ZipFile zip = new ZipFile(stream);
				int entryIndex = zip.FindEntry(path, true);
				if (entryIndex == -1)
				{
					path = path.Replace('\\', '/');
					entryIndex = zip.FindEntry(path, true);
				}
				if (entryIndex == -1)
				{
					throw new NotFoundException(String.Format("Zip entry not found for path, '{0}'.", path));
				}
				else
				{
					// Read or decryption failures are wrapped with the entry index and path; a
					// missing entry is reported above as NotFoundException instead.
					try
					{
						return OpenRead(zip, entryIndex);
					}
					catch (Exception e)
					{
						throw new ApplicationException(String.Format("Error reading zip entry {0} for {1}.", entryIndex, path), e);
					}
				}
			}

		}

		public byte[] ReadAllBytes(string path)
		{
			using (Stream stream = OpenRead(path))
			{
				return stream.ReadAllBytes();
			}
		}

		public void ListEntries()
		{
			Console.Out.WriteLine("Name\tDate\tSize(uncompressed)\tSize(compressed)");
			using (Stream stream = m_zipFile.OpenRead())
			{
				ZipFile zip = new ZipFile(stream);
				foreach (ZipEntry entry in zip)
				{
					Console.Out.WriteLine("{0}\t{1}\t{2}\t{3}", entry.Name, entry.DateTime, entry.Size, entry.CompressedSize);
				}
			}
			Console.Out.WriteLine("(Size -1 indicates the size information is in the footer)");
		}

		public void Extract(bool preserveDirectoryStructure)
		{
			int count = 0;
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			using (Stream stream = m_zipFile.OpenRead())
			{
				ZipFile zip = new ZipFile(stream);
				// Each file entry is read through OpenRead(long), which opens the archive a second
				// time alongside this enumeration.
				foreach (ZipEntry entry in zip)
				{
					if (entry.IsDirectory) continue;
					FileInfo outputFile = GetOutputFile(entry.Name, preserveDirectoryStructure);
					using (Stream uncompressedStream = new FileStream(outputFile.FullName, FileMode.Create, FileAccess.Write))
					{
						using (Stream compressedStream = OpenRead(entry.ZipFileIndex))
						{
							IOUtility.StreamTransfer(compressedStream, uncompressedStream);
						}
					}
					count++;
				}
			}
			stopwatch.Stop();
			// Dividing the milliseconds by 1000f prints seconds, so 2500 ms shows as 2.5.
			Console.Out.WriteLine("Extracted {0} files.  Time = {1}.", count, stopwatch.ElapsedMilliseconds/1000f);
		}

		public void ExtractToHere(String path, bool preserveDirectoryStructure)
		{
			FileInfo outputFile = GetOutputFile(path, preserveDirectoryStructure);
			using (Stream stream = new FileStream(outputFile.FullName, FileMode.Create, FileAccess.Write))
			{
				using (Stream readEntryStream = OpenRead(path))
				{
					IOUtility.StreamTransfer(readEntryStream, stream);
				}
			}
		}

		private static FileInfo GetOutputFile(string path, bool preserveDirectoryStructure)
		{
			string baseDir = Path.GetFullPath(".");
			// basePrefix always ends with a separator, so a base of C:\out does not accept
			// C:\outside\x as inside it.
			string basePrefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
			// Leading slashes are trimmed so Path.Combine does not treat the entry as rooted;
			// without preserveDirectoryStructure only the file name is kept, so a\b\c.txt becomes
			// .\c.txt.
			FileInfo outputFile = new FileInfo(Path.Combine(".", path.TrimStart(Separators)));
			if (!preserveDirectoryStructure)
			{
				outputFile = new FileInfo(Path.Combine(".", outputFile.Name));
			}
			// A name such as ..\x.txt resolves above the working directory and is refused with
			// IOException; the comparison ignores case.
			if (!outputFile.FullName.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
			{
				throw new IOException(String.Format("Zip entry path '{0}' resolves outside of the extraction directory.", path));
			}
			if (!outputFile.Directory.Exists)
			{
				outputFile.Directory.Create();
			}
			return outputFile;
		}

		private static void ZipDirectory(ZipOutputStream zipStream, DirectoryInfo sourceDir, int ignoredPathLength, Predicate<String> shouldIgnore, IEncryptionProvider encryptionProvider)
		{
			// Files of this folder are written first, then each subfolder recursively.
			// shouldIgnore filters only folder names, while files are skipped only when their
			// names start with .svn.
			DirectoryInfo[] folders = sourceDir.GetDirectories();

			foreach (FileInfo file in sourceDir.GetFiles())
			{
				if (file.Name.StartsWith(".svn"))
					continue;

				ZipEntry entry = new ZipEntry(file.FullName.Substring(ignoredPathLength))
				                 	{
				                 		DateTime = file.LastWriteTime,
				                 		Size = file.Length
				                 	};
				Stream entryStream;
				// Encrypted entries are built in memory and their Size is reset to the ciphertext
				// length, which can differ from the file length set above.
				if (encryptionProvider != null &&
				    !IsSpecialEntry(entry))
				{
					byte[] bytes = File.ReadAllBytes(file.FullName);
					byte[] encryptedBytes = encryptionProvider.Encrypt(bytes);
					entry.Size = encryptedBytes.Length;
					entryStream = new MemoryStream(encryptedBytes);
				}
				else
				{ entryStream = file.OpenRead(); }

				try
				{
					zipStream.PutNextEntry(entry);
					IOUtility.StreamTransfer(entryStream, zipStream);
				}
				finally
				{
					entryStream.Close();
				}
				Console.WriteLine(entry);
			}

			foreach (DirectoryInfo folder in folders)
			{
				if (shouldIgnore(folder.Name))
					continue;
				ZipDirectory(zipStream, folder, ignoredPathLength, shouldIgnore, encryptionProvider);
			}
		}

		/// <summary>
		/// Builds the tree from entry names alone, creating intermediate folders whether or not the
		/// archive has entries for them; a\b\c.txt with no a\ entry still yields directories a and
		/// b holding c.txt.
		/// </summary>
		private ContentPackageDirectoryInfo BuildTree(ZipFile zipfile)
		{
			ContentPackageDirectoryInfo root = new ContentPackageDirectoryInfo(this, "/", null);
			foreach (ZipEntry entry in zipfile)
			{
				ContentPackageDirectoryInfo current = root;
				ContentPath components = new ContentPath(entry.Name);
				for (int i = 0; i < components.Length; i++)
				{
					IDirectoryInfo subdir;
					IFileInfo subfile;
					string segment = components[i];
					if (current == null)
					{
						//This shouldn't ever ever happen
						throw new InvalidStateException("Encountered an unexpected node type when building ContentPackage tree.");
					}
					else if (current.HasDirectory(segment, out subdir))
					{
						// An existing directory is reused; if this was the last segment of a file
						// entry, the loop ends here and that file is not added.
						current = subdir as ContentPackageDirectoryInfo;
					}
					else if (current.HasFile(segment, out subfile))
					{
						// A segment that names an existing file ends the walk, so a later entry
						// with the same path, or one nested under a file's name, is dropped and
						// the first entry wins.
						break;
					}
					else if (entry.IsDirectory || i + 1 < components.Length)
					{
						// Every segment but the last, and the last segment of a directory entry,
						// becomes a new directory.
						current = current.AddDirectory(segment);
					}
					else
					{
						current.AddFile(segment, entry);
						break;
					}
				}
			}
			return root;
		}

		public IDirectoryInfo GetDirectory(string path)
		{
			IContentPackageNode node = FindNode(path);
			// Lookups never return null: a missing path, or one naming a file, yields a detached
			// directory whose name is the whole path and which has no parent.
			return node is IDirectoryInfo ? node as IDirectoryInfo : new ContentPackageDirectoryInfo(this, path);
		}

		public IFileInfo GetFile(string path)
		{
			IContentPackageNode node = FindNode(path);
			// A missing path gives a file node with no zip entry, whose Exists is false.
			return node is IFileInfo ? node as IFileInfo : new ContentPackageFileInfo(this, path, null, null);
		}

		internal IContentPackageNode FindNode(string path)
		{
			// Only the exact string "/" maps to the root; an empty or all-slash path has no
			// segments, so the loop is skipped and null is returned.
			if (path == "/")
			{
				return m_root;
			}
			ContentPath contentPath = new ContentPath(path);
			ContentPackageDirectoryInfo current = m_root;
			int remainingPathSegments = contentPath.Length;
			foreach (String segment in contentPath)
			{
				remainingPathSegments--;
				IDirectoryInfo subdir;
				IFileInfo subfile;
				if (current.HasDirectory(segment, out subdir))
				{
					current = subdir as ContentPackageDirectoryInfo;
					if (current == null)
					{
						throw new InvalidStateException("Encountered a node of an unexpected type while building package tree.");
					}
					if (remainingPathSegments == 0)
					{
						return current;
					}
				}
				else if (current.HasFile(segment, out subfile))
				{
					// A file ends the search even if segments remain, so "docs/readme.txt/x"
					// returns readme.txt.
					ContentPackageFileInfo fileInfo = subfile as ContentPackageFileInfo;
					return fileInfo;
				}
				else
				{
					return null;
				}
			}
			return null;
		}
	}
}
