/*
 * Base for entries inside a ContentPackage, holding the owning package, the simple name and a full
 * path stored with '/' separators. Subclasses decide whether a node is a file or a directory.
 * Existence is answered by asking the package to look up the stored path, and Create is refused
 * with NotSupportedException.
 */
using System;
using System.IO;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.ContentPackaging;

namespace Nortenia.ContentPackaging
{
    [Serializable]
    public abstract class ContentPackageNode : IContentPackageNode
    {
        #region Serializable Fields

        private ContentPackage m_package;

        private String m_name;
        private String m_fullpath;

        #endregion

        public abstract bool IsFile { get; }

        public abstract bool IsDirectory { get; }

        protected ContentPackageNode(ContentPackage package, String name, IContentPackageNode parent)
        {
            m_package = package;
            m_name = name;
            // Path.Combine inserts the platform separator, so on Windows a parent "docs" and a
            // name "a.txt" become "docs\a.txt", which is normalized here to "docs/a.txt".
            m_fullpath = NormalizePath(parent == null ? name : Path.Combine(parent.FullName, name));
        }

        protected ContentPackageNode(ContentPackage package, String fullpath)
        {
            m_package = package;
            m_fullpath = NormalizePath(fullpath);
            m_name = Path.GetFileName(fullpath);
        }

        private String NormalizePath(String fullpath)
        {
            return fullpath.Replace('\\', '/');
        }

        public override String ToString()
        {
            return String.Format("{0} in package {1}", FullName, m_package.Name);
        }

        public String SimpleName
        {
            get { return m_name; }
        }

        public String FullName
        {
            get { return m_fullpath; }
        }

        public virtual bool Exists
        {
            // The package is queried with the '/'-normalized path, not with the path as it was
            // given.
            get { return null != m_package.FindNode(m_fullpath); }
        }

        public ContentPackage Package
        {
            get { return m_package; }
        }

        public void Create()
        {
            throw new NotSupportedException();
        }
    }
}
