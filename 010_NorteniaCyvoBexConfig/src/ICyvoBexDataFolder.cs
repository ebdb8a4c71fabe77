/*
 * Describes the client's data folder: read Current, test a directory with HasData, switch folders
 * with optional data migration, reset, and observe FolderChanged.
 */
using System;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.CyvoBex.Config
{
   public interface ICyvoBexDataFolder
   {
      IDirectoryInfo Current { get; }

      bool HasData( IDirectoryInfo dir );
      void ChangeFolder( IDirectoryInfo newFolder, bool migrateData );
      IDirectoryInfo Reset();
      event EventHandler FolderChanged;
   }
}
