/*
 * Gives a test its own GUID-named folder under the temp path, makes subfolders on demand, and
 * deletes it all on dispose.
 */
using System;
using System.IO;

namespace CyvoBex.Tests.Commons
{
  /// <summary>A fresh folder under the system temp folder, removed on dispose.</summary>
  internal sealed class TempDir : IDisposable
  {
    public readonly string Path = System.IO.Path.Combine( System.IO.Path.GetTempPath(), "cyvobex-" + Guid.NewGuid().ToString( "N" ) );

    public TempDir() { Directory.CreateDirectory( Path ); }

    public string Sub( string name ) { return Directory.CreateDirectory( System.IO.Path.Combine( Path, name ) ).FullName; }

    /// <summary>
    /// A folder still in use is left behind instead of failing the test.
    /// </summary>
    public void Dispose() { try { Directory.Delete( Path, true ); } catch( IOException ) { } }
  }
}
