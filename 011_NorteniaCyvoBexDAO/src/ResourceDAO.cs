/*
 * Collects image resources of a requested type from an ordered list of root directories on the
 * virtual file system. By default the order is user, then shared, then application resources. For
 * each existing root it gathers pack directories: the type-named folder directly under the root or
 * under any non-hidden child directory. It also checks the same places inside a virtual directory
 * named after each non-hidden file of the root, without its extension. Each pack is then walked
 * recursively, and every non-dot file becomes an ImageResource whose group is the name of its
 * nearest enclosing subdirectory. A failure in one file or pack is logged and skipped, so the
 * result holds whatever did load, ordered by root.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.CyvoBex.Domain;


namespace Nortenia.CyvoBex.DAO
{
	public class ResourceDAO : IResourceStore
	{
		private const string ResourcesRootUri = "/resources";
		/// <summary>
		/// Each root path is a top-level virtual area followed by the shared suffix, e.g. "/etdata"
		/// + "/resources" gives "/etdata/resources".
		/// </summary>
		private const string USER_RESOURCES = "/etdata" + ResourcesRootUri;
		private const string SHARED_RESOURCES = "/allusers" + ResourcesRootUri;
		private const string APP_RESOURCES = "/app" + ResourcesRootUri;

		private readonly LogHelper m_logger = new LogHelper("Nortenia.CyvoBex.DAO.ResourceDAO");
		/// <summary>
		/// Search order of roots; earlier roots contribute their resources earlier in the returned
		/// array.
		/// </summary>
		private readonly List<IDirectoryInfo> m_rootDirs = new List<IDirectoryInfo>();

		public ResourceDAO()
		{
			InitResourceDirs();
		}

		private void InitResourceDirs()
		{
			IDirectoryInfo appResDir = VirtualFileSystem.Default.GetDirectory(APP_RESOURCES);
			IDirectoryInfo sharedResDir = VirtualFileSystem.Default.GetDirectory(SHARED_RESOURCES);
			IDirectoryInfo userResDir = VirtualFileSystem.Default.GetDirectory(USER_RESOURCES);

			//Should always set userDir to be first (and thus be the prefered dir) since it can be updated by end user
			m_rootDirs.Add(userResDir);
			m_rootDirs.Add(sharedResDir);
			m_rootDirs.Add(appResDir);
		}

		/// <summary>
		/// Replaces the default roots entirely; calling it with no arguments leaves no roots, so
		/// every later lookup returns an empty array.
		/// </summary>
		public void SetRootDirs(params IDirectoryInfo[] dirs)
		{
			m_rootDirs.Clear();
			foreach(var dir in dirs)
			{
				m_rootDirs.Add(dir);
			}
		}

		public IEnumerable<ImageResource> GetResources(string resourceType, Size thumbnailSize)
		{
			return GetResources(resourceType, thumbnailSize, null);
		}

		/// <summary>
		/// The factory method is optional; when given, its result is stored in each resource's Tag
		/// after the resource is built.
		/// </summary>
		public IEnumerable<ImageResource> GetResources(string resourceType, Size thumbnailSize, Func<IFileInfo,ImageResource,object> domainObjectFactoryMethod)
		{
			return LoadImageResources(resourceType, thumbnailSize, domainObjectFactoryMethod);
		}

		private IEnumerable<ImageResource> LoadImageResources(string typeSpecificResourceDir, Size thumbnailSize, Func<IFileInfo,ImageResource,object> domainObjectFactoryMethod)
		{
			List<ImageResource> resources = new List<ImageResource>();

			foreach (IDirectoryInfo root in m_rootDirs)
			{
				m_logger.LogDebugFormat("Searching for resources of type {0} from {1}.", typeSpecificResourceDir, root);
				// Roots that do not exist are skipped rather than treated as errors.
				if (!root.Exists) continue;

				var packDirs = ResourcePackDirs(root, typeSpecificResourceDir);
				// oldCount holds the list size before each pack so the debug line reports only
				// that pack's additions, e.g. 10 before and 14 after logs "Added 4".
				int oldCount = 0;
				foreach (IDirectoryInfo packDir in packDirs)
				{
					try
					{
						m_logger.LogDebugFormat("Adding resources of type {0} from {1}.", typeSpecificResourceDir, packDir);
						AddResources(resources, packDir, string.Empty, delegate(IFileInfo file)
						{
							// The content URI is formed by prefixing the file's full name with the
							// application resources path.
							string uri = APP_RESOURCES + file.FullName;
							ContentSpec contentSpec = new ContentSpec(Participant.LocalParticipant.Id, ContentType.FromFile(file), uri);
							ImageResource resource = new ImageResource(contentSpec, file, "", "", thumbnailSize);
							if (null != domainObjectFactoryMethod)
							{
								resource.Tag = domainObjectFactoryMethod(file, resource);
							}
							return resource;
						});
						m_logger.LogDebugFormat("Added {0:d} {1} from {2}.", resources.Count - oldCount, typeSpecificResourceDir, packDir);
						oldCount = resources.Count;
					}
					catch (Exception e)
					{
						m_logger.LogErrorFormat(e, "Error loading resources from path {0}", packDir);
					}
				}
			}

			// Returned as an array copy, so callers cannot add to the internal list.
			return resources.ToArray();
		}

		private IEnumerable<IDirectoryInfo> ResourcePackDirs(IDirectoryInfo root, string typeSpecificResourceDir)
		{
			if (!root.Exists) return new IDirectoryInfo[0];

			List<IDirectoryInfo> packDirs = new List<IDirectoryInfo>(1);
			FindResourcePackDir(packDirs, typeSpecificResourceDir, root);

			//Also search within zipfiles 
			foreach (IFileInfo file in root.GetFiles())
			{
				if(file.SimpleName.StartsWith("."))
				{
					continue;
				}
				// The virtual directory is looked up by the file's name without extension, e.g.
				// "pack.zip" gives "pack", relative to this root.
				string zipFilepack = System.IO.Path.GetFileNameWithoutExtension(file.SimpleName);
				var vdir = VirtualFileSystem.Default.GetDirectory(zipFilepack, root, false);
				FindResourcePackDir(packDirs, typeSpecificResourceDir, vdir);
			}

			return packDirs.ToArray();
		}

		private void FindResourcePackDir(List<IDirectoryInfo> packDirs, string typeSpecificResourceDir, IDirectoryInfo vdir)
		{
			// A null or missing directory contributes nothing, which covers files that have no
			// matching virtual directory.
			if (null == vdir || !vdir.Exists) return;

			IDirectoryInfo file = vdir.GetDirectory(typeSpecificResourceDir);
			if (null != file && file.Exists)
			{
				m_logger.LogDebugFormat("Adding {1} as a source for {0}.", typeSpecificResourceDir, vdir);
				packDirs.Add(file);
			}

			// Only one level of children is checked for the type folder; deeper nesting is not
			// searched here.
			foreach (IDirectoryInfo directory in vdir.GetDirectories())
			{
				if (directory.SimpleName.StartsWith("."))
				{
					continue;
				}

				m_logger.LogDebugFormat("Looking for {0} resources under '{1}'.", typeSpecificResourceDir, directory);
				IDirectoryInfo child = directory.GetDirectory(typeSpecificResourceDir);
				if (null != child && child.Exists)
				{
					m_logger.LogDebugFormat("Adding {1} as a source for {0}.", typeSpecificResourceDir, directory);
					packDirs.Add(child);
				}
			}
		}

		/// <summary>
		/// Subdirectories are handled before files. Each non-dot subdirectory passes its own name
		/// down as the group, so a file in pack/heroes/elves gets group "elves", while files
		/// directly in the pack keep the group passed in, which is empty at the top.
		/// </summary>
		private void AddResources<T>(List<T> resources, IDirectoryInfo dir, string groupName, Factory<T> factory)
			where T : IResource
		{
			if (!dir.Exists) return;

			// Despite the variable name, each item here is a directory.
			foreach (IDirectoryInfo file in dir.GetDirectories())
			{
				if (!file.SimpleName.StartsWith("."))
				{
					string subGroupName = file.SimpleName;
					AddResources(resources, file, subGroupName, factory);
				}
			}

			var files = dir.GetFiles();
			foreach (IFileInfo file in files)
			{
				if(!file.SimpleName.StartsWith("."))
				{
					AddResource(resources, file, groupName, factory);
				}
			}
		}

		private void AddResource<T>(List<T> resources, IFileInfo file, string groupName, Factory<T> factory) 
			where T : IResource
		{
			try
			{
				// A factory exception is caught for this file alone, so one unreadable file does
				// not stop the rest of the pack from loading.
				T resource = factory(file);
				resource.Group = groupName;
				resources.Add(resource);
			}
			catch (Exception e)
			{
				m_logger.LogErrorFormat(e,
					"Error loading object of type {0} from file {1}.  Skipping.",
					typeof (T),
					file.FullName);
			}
		}

		private delegate T Factory<T>(IFileInfo file);
	}
}
