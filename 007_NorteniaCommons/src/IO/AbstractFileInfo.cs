/*
 * Presents a file inside a parent directory of type DirType; subclasses supply the raw streams,
 * existence, length and timestamps, and this base builds text and byte reading, writing, replace
 * and move on top of them. Every write path ends in OpenCreate plus IOUtility.StreamTransfer, and
 * every read path starts from OpenRead. Copies go through streams, so Replace and MoveTo work
 * between any two IFileInfo implementations. Delete goes through the parent directory and then
 * calls the OnRemovedFromParent hook.
 */
using System;
using System.IO;
using System.Text;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.Commons.IO
{
	public abstract class AbstractFileInfo<DirType> : IFileInfo where DirType : IDirectoryInfo
	{
		private readonly string m_fullName;
		private readonly string m_simpleName;
		private readonly DirType m_parent;
		private readonly string m_extension;

		protected AbstractFileInfo(DirType parent, string fullName, string simpleName)
		{
			m_parent = parent;
			m_fullName = fullName;
			m_simpleName = simpleName;
			// Path.GetExtension keeps the dot, so "report.txt" gives ".txt" and a name with no dot
			// gives an empty string.
			m_extension = Path.GetExtension(simpleName);
		}

		public void WriteAllText(string s)
		{
			WriteAllText(s, Encoding.UTF8);
		}

		/// <summary>
		/// Encodes the whole string into memory first and then writes it through the byte path. The
		/// one-argument overload uses UTF-8.
		/// </summary>
		public void WriteAllText(string s, Encoding encoding)
		{
			byte[] asBytes = encoding.GetBytes(s);
			WriteAllBytes(asBytes);
		}

		public void WriteAllBytes(byte[] bytes)
		{
			using (MemoryStream inputStream = new MemoryStream(bytes))
			{
				WriteAllFrom(inputStream);
			}
		}

		public void WriteAllFrom(Stream inputStream)
		{
			// OpenCreate is expected to truncate or recreate the target, so the stream's contents
			// replace the file's. The target stream is disposed even if the transfer throws.
			using (Stream contentStream = OpenCreate())
			{
				IOUtility.StreamTransfer(inputStream, contentStream);
			}
		}

		public byte[] ReadAllBytes()
		{
			using (Stream stream = OpenRead())
			{
				return IOUtility.ReadAllBytes(stream);
			}
		}

		public string ReadIntoString()
		{
			using (Stream stream = OpenRead())
			{
				return IOUtility.ReadIntoString(stream);
			}
		}

		/// <summary>
		/// Called by Delete after the parent has removed the entry; subclasses override it to drop
		/// their own state.
		/// </summary>
		public virtual void OnRemovedFromParent()
		{
		}

		public void Delete()
		{
			// Deletion is delegated to the parent by simple name, so the parent's entry, not this
			// object, decides what is removed.
			DirType dirNode = Parent;
			dirNode.DeleteFile(SimpleName);
			OnRemovedFromParent();
		}

		public string SimpleName
		{
			get { return m_simpleName; }
		}

		public string FullName
		{
			get { return m_fullName; }
		}

		public string Extension
		{
			get { return m_extension; }
		}

		public abstract Stream OpenRead();
		public abstract Stream OpenAppend();
		public abstract Stream OpenCreate();
		public abstract void Create();

		public abstract long Length
		{
			get;
		}

		public abstract DateTime LastWriteTime
		{
			get;
		}

		public abstract string PhysicalName
		{
			get;
		}

		public abstract bool Exists
		{
			get;
		}

		protected DirType Parent
		{
			get { return m_parent; }
		}

		/// <summary>
		/// Runs two separate copies: fileToReplace into the backup, then this file over
		/// fileToReplace. If the second copy fails, the backup already holds the old contents and
		/// nothing is rolled back.
		/// </summary>
		public void Replace(IFileInfo fileToReplace, IFileInfo backupOfReplacedFile)
		{
			// Back up the contents of the file being replaced
			using (Stream thisFileStream = fileToReplace.OpenRead())
			{
				using (Stream otherFileStream = backupOfReplacedFile.OpenCreate())
				{
					IOUtility.StreamTransfer(thisFileStream, otherFileStream);
				}
			}

			// Copy this file to the other file path (replacing its existing contents of course)
			using (Stream thisFileStream = OpenRead())
			{
				using (Stream otherFileStream = fileToReplace.OpenCreate())
				{
					IOUtility.StreamTransfer(thisFileStream, otherFileStream);
				}
			}
		}

		/// <summary>
		/// Copies and then deletes. If the copy throws, Delete is never reached and the source is
		/// kept.
		/// </summary>
		public void MoveTo(IFileInfo destination)
		{
			// Copy this file to the other file path
			using (Stream thisFileStream = OpenRead())
			{
				using (Stream otherFileStream = destination.OpenCreate())
				{
					IOUtility.StreamTransfer(thisFileStream, otherFileStream);
				}
			}

			// Delete this file
			Delete();
		}

		public StreamReader OpenText()
		{
			// The caller owns the reader; disposing it also disposes the underlying stream from
			// OpenRead.
			return new StreamReader(OpenRead());
		}
	}
}
