/*
 * Stores each object's text as one file, named by its id, inside a directory that is created on
 * construction and again whenever BaseStorageLocation finds it missing. Reading an absent id
 * returns null rather than throwing, writes go through FileUtility, and MarkInvalid moves an
 * existing file into a ".invalid" subdirectory instead of deleting it. GetObjectIds lists the
 * files of the base directory and skips names beginning with a dot. Each id-taking method passes
 * the id to m_valueUtility.InvalidIfNullOrEmpty before touching the file system.
 */
using System;
using Nortenia.Commons.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.Commons.Persist
{
    public class FileBasedPersistenceMechanism : IPersistenceMechanism
    {
        private IDirectoryInfo m_directory;
        private const string SPECIAL_DIR_PREFIX = ".";
        private const string INVALID_OBJECT_SUBDIR = ".invalid";
        private ValueUtility m_valueUtility = new ValueUtility(typeof(FileBasedPersistenceMechanism));


        public FileBasedPersistenceMechanism(IDirectoryInfo directory)
        {
            m_directory = directory;
            m_directory.Create();
        }

        public virtual void Delete(string objId)
        {
            m_valueUtility.InvalidIfNullOrEmpty(objId, "objectId");

            IFileInfo file = getFile(objId);
            file.Delete();
        }

        public virtual void MarkInvalid(string objId)
        {
            m_valueUtility.InvalidIfNullOrEmpty(objId, "objectId");

            IFileInfo file = getFile(objId);
            if (file.Exists)
            {
                // The moved file keeps the id as its name, and afterwards ReadAllText for that id
                // returns null because the file is gone from the base directory.
                IFileInfo invalidFileLocation = InvalidObjectsDir.GetFile(objId);
                file.MoveTo(invalidFileLocation);
            }
            else
            {
                // FullName puts the exact path that was looked for into the message.
                throw new InvalidStateException("Attempt to mark a non-existent object invalid (as evidenced by the absence of file, " + file.FullName);
            }
        }

        public virtual String ReadAllText(string objId)
        {
            m_valueUtility.InvalidIfNullOrEmpty(objId, "objectId");

            IFileInfo file = getFile(objId);
            if (!file.Exists)
            {
                return null;
            }
            return FileUtility.ReadAllText( file );
        }

        public virtual void WriteAllText(string objId, string text)
        {
            m_valueUtility.InvalidIfNullOrEmpty(objId, "objectId");

            IFileInfo file = getFile(objId);
            FileUtility.WriteAllText(file, text);
        }

        public virtual string[] GetObjectIds()
        {
            // Going through BaseStorageLocation recreates the directory if it was removed after
            // construction, so listing works on a store that has disappeared.
            IFileInfo[] fileInfos = BaseStorageLocation.GetFiles();
            var ids = new System.Collections.Generic.List<String>(fileInfos.Length);
            for (int i = 0; i < fileInfos.Length; i++)
            {
                string simpleName = fileInfos[i].SimpleName;
                if (simpleName.StartsWith(".")) continue;
                ids.Add(simpleName);
            }
            return ids.ToArray();
        }

        public virtual IDirectoryInfo BaseStorageLocation
        {
            get
            {
                if(!m_directory.Exists)
                {
                    m_directory.Create();
                }
                return m_directory;
            }
        }

        /// <summary>
        /// Evaluated on each access; the ".invalid" subdirectory is created under the base
        /// directory the first time it is needed.
        /// </summary>
        private IDirectoryInfo InvalidObjectsDir
        {
            get
            {
                IDirectoryInfo invalidObjectsDir = BaseStorageLocation.GetDirectory(INVALID_OBJECT_SUBDIR);
                if (!invalidObjectsDir.Exists)
                {
                    invalidObjectsDir.Create();
                }

                return invalidObjectsDir;
            }
        }

        /// <summary>
        /// Every lookup goes through BaseStorageLocation, so each operation ensures the base
        /// directory exists before the id is resolved to a file.
        /// </summary>
        private IFileInfo getFile(string objId)
        {
            return BaseStorageLocation.GetFile(objId);
        }
    }
}
