/*
 * Packs a directory tree into a zip stream and unpacks a zip file into a directory. The public
 * ZipDirectory overloads and CreateZipFile all funnel into the private recursive ZipDirectory. It
 * writes a directory's files first and then descends into the subdirectories the predicate
 * accepts. UnZip resolves every entry path through ResolveWithin, so nothing is written outside
 * the destination.
 */
using System;
using System.IO;
using Nortenia.CommonInterfaces.IO;
using ICSharpCode.SharpZipLib.Zip;
using Nortenia.Commons.IO;
using Nortenia.Encryption;

namespace Nortenia.Commons.Util
{
    public static class ZipUtility
    {
        public static void ZipDirectory( System.IO.Stream outputStream, IDirectoryInfo sourceDir )
        {
            // Passes level 0, which for SharpZipLib's deflater stores entries without compression.
            ZipDirectory( outputStream, sourceDir, 0 );
        }

        public static void ZipDirectory( System.IO.Stream outputStream, IDirectoryInfo sourceDir, int compressionLevel )
        {
            // With no predicate given, every subdirectory is included.
            ZipDirectory( outputStream, sourceDir, compressionLevel, ( b ) => true );
        }

        public static void ZipDirectory( System.IO.Stream outputStream, IDirectoryInfo sourceDir, int compressionLevel, Predicate<IFileSystemInfo> shouldInclude )
        {
            // Entry names keep the source directory's own name. For parent C:\data (trailing
            // separators trimmed, length 7) the offset is 8, so C:\data\src\a.txt becomes
            // src\a.txt.
            int ignoredPathLength = sourceDir.Parent.FullName.TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ).Length + 1;

            using ( var zipStream = new ZipOutputStream( outputStream ) ) {
                zipStream.SetLevel( compressionLevel );
                // The top call passes no encryption provider, so files are stored as read from
                // disk.
                ZipDirectory( zipStream, sourceDir, ignoredPathLength, shouldInclude, null );
            }
        }

        public static void CreateZipFile( System.IO.Stream outputStream, IDirectoryInfo sourceDir, Predicate<IFileSystemInfo> shouldInclude )
        {
            ZipDirectory( outputStream, sourceDir, 0, shouldInclude );
        }

        private static void ZipDirectory( ZipOutputStream zipStream, IDirectoryInfo sourceDir, int ignoredPathLength, Predicate<IFileSystemInfo> shouldInclude, IEncryptionProvider encryptionProvider )
        {
            var directories = sourceDir.GetDirectories();

            var files = sourceDir.GetFiles();

            // The predicate is applied only to subdirectories; files are filtered only by the .svn
            // name check.
            foreach ( var file in files ) {
                if ( file.SimpleName.StartsWith( ".svn" ) ) {
                    continue;
                }

                var entry = new ZipEntry( file.FullName.Substring( ignoredPathLength ) );
                entry.DateTime = file.LastWriteTime;
                entry.Size = file.Length;

                System.IO.Stream entryStream;
                // When encrypting, the whole file is read into memory and the entry size is reset
                // to the encrypted length; .manifest files stay plain.
                if ( encryptionProvider != null && file.SimpleName != ".manifest" ) {
                    var unencryptedBytes = File.ReadAllBytes( file.FullName );
                    var encryptedBytes = encryptionProvider.Encrypt( unencryptedBytes );
                    entry.Size = encryptedBytes.Length;
                    entryStream = new MemoryStream( encryptedBytes );
                }
                else {
                    entryStream = file.OpenRead();
                }

                try {
                    zipStream.PutNextEntry( entry );
                    IOUtility.StreamTransfer( entryStream, zipStream );
                }
                finally {
                    entryStream.Close();
                }

                Console.WriteLine( entry );
            }

            foreach ( var directory in directories ) {
                if ( shouldInclude( directory ) ) {
                    ZipDirectory( zipStream, directory, ignoredPathLength, shouldInclude, encryptionProvider );
                }
            }
        }

        public static void UnZip( FileInfo zipFile, DirectoryInfo destination )
        {
            var data = new byte[ 2048 ];

            using ( FileStream fileStreamIn = zipFile.OpenRead() ) {
                using ( ZipInputStream zipInStream = new ZipInputStream( fileStreamIn ) ) {
                    ZipEntry entry;

                    while ( ( entry = zipInStream.GetNextEntry() ) != null ) {
                        // The entry's directory is resolved inside the destination and created
                        // before the directory-entry check, so directories stored in the archive
                        // are recreated even when empty.
                        DirectoryInfo directoryInfo = new DirectoryInfo( ResolveWithin( destination.FullName, Path.GetDirectoryName( entry.Name ) ) );

                        if ( !directoryInfo.Exists ) {
                            directoryInfo.Create();
                        }

                        if ( entry.IsDirectory ) {
                            continue;
                        }

                        // FileMode.Create overwrites any existing file of the same name.
                        String destinationFile = ResolveWithin( destination.FullName, Path.Combine( directoryInfo.FullName, Path.GetFileName( entry.Name ) ) );

                        using ( FileStream streamWriter = new FileStream( destinationFile, FileMode.Create, FileAccess.Write ) ) {
                            int size;
                            // Reads in 2048-byte chunks until Read returns 0; the final
                            // zero-length write is harmless.
                            do {
                                size = zipInStream.Read( data, 0, data.Length );
                                streamWriter.Write( data, 0, size );
                            }
                            while ( size > 0 );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the full path of relativePath under basePath, or throws IOException when it
        /// resolves elsewhere. The check compares against the base plus a trailing separator,
        /// ignoring case. With base C:\out, an entry directory ..\x resolves to C:\x and fails, and
        /// C:\outside does not pass as a prefix match. The base itself, as for an entry with no
        /// directory part, is allowed.
        /// </summary>
        private static string ResolveWithin( string basePath, string relativePath )
        {
            var baseFull = Path.GetFullPath( basePath );
            var root = baseFull.EndsWith( Path.DirectorySeparatorChar.ToString() ) ? baseFull : baseFull + Path.DirectorySeparatorChar;
            var full = Path.GetFullPath( Path.Combine( baseFull, relativePath ?? string.Empty ) );
            if ( !full.StartsWith( root, StringComparison.OrdinalIgnoreCase ) && !string.Equals( full, baseFull, StringComparison.OrdinalIgnoreCase ) ) {
                throw new IOException( "Zip entry path '" + relativePath + "' is outside the destination directory." );
            }
            return full;
        }
    }
}
