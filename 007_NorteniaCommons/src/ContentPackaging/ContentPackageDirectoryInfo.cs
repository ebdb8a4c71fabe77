/*
 * An in-memory directory node of a content package: ContentPackage.BuildTree fills it through
 * AddDirectory and AddFile, and lookups search those two lists by SimpleName. Nothing here touches
 * the archive itself: the delete methods throw NotSupportedException, and CreateSubdirectory only
 * adds a node in memory.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Util;
using Nortenia.ContentPackaging;

namespace Nortenia.Commons.ContentPackaging
{
	public class ContentPackageDirectoryInfo : ContentPackageNode, IDirectoryInfo
	{
		/// <summary>
		/// Null for the root and for detached nodes made by the path constructor.
		/// </summary>
		private readonly IDirectoryInfo m_parent;
		private readonly List<ContentPackageDirectoryInfo> m_childDirs = new List<ContentPackageDirectoryInfo>();
		private readonly List<ContentPackageFileInfo> m_files = new List<ContentPackageFileInfo>();

		public ContentPackageDirectoryInfo(ContentPackage package, string name, ContentPackageDirectoryInfo parent)
			: base(package, name, parent)
		{
			m_parent = parent;
		}

		/// <summary>
		/// Used for detached placeholders: the whole path becomes the name and there is no parent,
		/// so the node is not linked into the tree.
		/// </summary>
		public ContentPackageDirectoryInfo(ContentPackage package, String fullpath)
			: this(package, fullpath, null)
		{
		}

		public IDirectoryInfo[] GetDirectories()
		{
			return CollectionUtility.ToArray<IDirectoryInfo, ContentPackageDirectoryInfo>(m_childDirs);
		}

		public IFileInfo[] GetFiles()
		{
			return CollectionUtility.ToArray<IFileInfo, ContentPackageFileInfo>(m_files);
		}

		public int FileCount
		{
			get { return m_files.Count; }
		}

		public override bool IsFile
		{
			get { return false; }
		}

		public override bool IsDirectory
		{
			get { return true; }
		}

		public bool HasChildren
		{
			get { return m_childDirs.Count > 0 ||
			             m_files.Count > 0; }
		}

		public IEnumerable<IContentPackageNode> Children
		{
			get
			{
				// Directories come first, then files, each in the order they were added, which is
				// archive entry order.
				IContentPackageNode[] nodes = new IContentPackageNode[m_childDirs.Count + m_files.Count];
				int i = 0;
				foreach (ContentPackageDirectoryInfo dir in m_childDirs)
				{
					nodes[i++] = dir;
				}
				foreach (ContentPackageFileInfo file in m_files)
				{
					nodes[i++] = file;
				}
				return nodes;
			}
		}

		public bool HasDirectory(string name)
		{
			IDirectoryInfo subdir;
			return HasDirectory(name, out subdir);
		}

		public bool HasDirectory(string name, out IDirectoryInfo subdir)
		{
			subdir = GetDirectory(name);
			return subdir != null;
		}

		public IDirectoryInfo CreateSubdirectory(string subdirName)
		{
			return AddDirectory(subdirName);
		}

		public IDirectoryInfo Parent
		{
			get { return m_parent; } 
		}
		
		public void DeleteFile(string name)
		{
			throw new NotSupportedException();
		}

		public void Delete(bool recursive = true)
		{
			throw new NotSupportedException();
		}

		public bool HasFile(string name)
		{
			IFileInfo file;
			return HasFile(name, out file);
		}

		public IDirectoryInfo GetDirectory(string name)
		{
			// Exact, case-sensitive string equality where the first match wins; unlike
			// ContentPackage.OpenRead(string), which ignores case, a differently cased name is not
			// found here.
			ContentPackageDirectoryInfo subDir = m_childDirs.Find(dir => dir.SimpleName == name);
			if (subDir != null)
			{
				return subDir;
			}
			return null;
		}

		public bool HasFile(string name, out IFileInfo file)
		{
			file = GetFile(name);
			return file != null;
		}

		public IFileInfo GetFile(string name)
		{
			// Uses the same exact-match, first-match-wins rule as GetDirectory.
			ContentPackageFileInfo subFile = m_files.Find(file => file.SimpleName == name);
			if (subFile != null)
			{
				return subFile;
			}
			return null;
		}

		internal ContentPackageDirectoryInfo AddDirectory(string name)
		{
			// There is no duplicate check: adding an existing name gives two entries, and lookups
			// only ever see the first; BuildTree checks HasDirectory and HasFile before adding.
			ContentPackageDirectoryInfo subDir = new ContentPackageDirectoryInfo(Package, name, this);
			m_childDirs.Add(subDir);
			return subDir;
		}

		internal ContentPackageFileInfo AddFile(string name, ZipEntry entry)
		{
			ContentPackageFileInfo file = new ContentPackageFileInfo(Package, name, entry, this);
			m_files.Add(file);
			return file;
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
