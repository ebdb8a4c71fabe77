using System;
using System.Text;
using System.IO;

namespace Nortenia.CommonInterfaces.IO
{
	/// <summary>
	/// A file in the abstracted file system, offering stream access, whole-file reads and writes,
	/// and moves.
	/// </summary>
	public interface IFileInfo : IFileSystemInfo
	{
		string Extension { get; }
		Stream OpenRead ();

		/// <summary>
		/// Open the current file into a StreamReader. The file is opened with Unicode encoding and there is no UTF
		/// header written. Subsequent writes to the file using the return value from this call will not add the UTF
		/// header.
		/// </summary>
		StreamReader OpenText ();
		Stream OpenAppend ();
		/// <summary>
		/// Create a file for writing. The stream will not have a byte order mark header and will be encoded using
		/// UTF8 encoding. Subsequent writes to the file using the return value from this call will not add the UTF
		/// header.
		/// </summary>
		Stream OpenCreate ();
		void Create ();

		long Length { get; }
		DateTime LastWriteTime { get; }

		void Delete ();
		/// <summary>
		/// The parameter order follows File.Replace: the file being replaced, then its backup.
		/// </summary>
		void Replace ( IFileInfo fileToReplace, IFileInfo backupOfReplacedFile );
		void MoveTo ( IFileInfo destinationFile );

		void WriteAllText ( string s );
		/// <summary>
		/// The overload without an encoding leaves the encoding choice to the implementation.
		/// </summary>
		void WriteAllText(string s, System.Text.Encoding encoding);
		void WriteAllBytes ( byte[] bytes );
		/// <summary>
		/// Copies the whole input stream into this file.
		/// </summary>
		void WriteAllFrom ( Stream inputStream );

		byte[] ReadAllBytes ();
		string ReadIntoString ();
	}
}
