using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using CyvoBex.Tests.Commons;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.ContentPackaging;
using Nortenia.Commons.IO;
using Nortenia.CyvoBex.Config;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Interfaces;

// The storage, domain and config classes keep process-wide state (VirtualFileSystem.Default,
// ContextBroker.Current, ApplicationConfig.Instance), so test classes must not run at once.
[assembly: Xunit.CollectionBehavior( DisableTestParallelization = true )]

namespace CyvoBex.Tests.Storage
{
  /// <summary>
  /// The storage stack as the program joins it: a virtual file system with content packages,
  /// /etdata mapped to the data folder, a content store over it, the content resolver and the DAO.
  /// </summary>
  internal sealed class StorageEnvironment : IDisposable
  {
    public readonly TempDir Dir = new TempDir();
    public readonly VirtualFileSystem Vfs;
    public readonly CyvoBexDataFolder DataFolder;
    public readonly ContentStore Store;
    public readonly CyvoBexContentResolver Resolver;
    public readonly CyvoBexDAO Dao;
    public readonly List<string> RequestedUris = new List<string>();
    private readonly IVirtualFileSystem m_previousVfs = VirtualFileSystem.Default;
    private readonly IContextBroker m_previousBroker = ContextBroker.Current;

    public StorageEnvironment()
    {
      Vfs = new VirtualFileSystem( new PhysicalDirectoryInfo( Dir.Sub( "user" ) ), new PhysicalDirectoryInfo( Dir.Sub( "common" ) ), new PhysicalDirectoryInfo( Dir.Sub( "app" ) ) );
      Vfs.AddResolver( new ContentPackageAwarePathResolver() );
      VirtualFileSystem.Default = Vfs;
      DataFolder = new CyvoBexDataFolder( Vfs, new DefaultFileCopier() );
      Vfs.AddMappedDir( "/etdata", DataFolder.Current );
      ContextBroker.Current = new ContextBroker();

      Store = new ContentStore( Vfs.GetDirectory( "/etdata" ), null, null );
      var retriever = new RecordingRetriever( RequestedUris );
      Resolver = new CyvoBexContentResolver( Store, retriever );
      Dao = new CyvoBexDAO( Store, Resolver, retriever, DomainObjectEventChannel.Instance );
      Dao.RegisterHandler( CyvoBexObjectTypeEnum.Character, new DomainObjectIOHandler<Character, Nortenia.CyvoBex.Data.Character.V1.Character>(
        new CharacterConverter( Resolver ), CharacterConverter.CurrentNamespaceId, r => new Character( r.URI, r.Name, r.Owner ) ) );
    }

    public string WriteImage( string path, int width, int height )
    {
      Directory.CreateDirectory( Path.GetDirectoryName( path ) );
      using( var bitmap = new Bitmap( width, height ) )
        bitmap.Save( path, ImageFormat.Png );
      return path;
    }

    public void Dispose()
    {
      VirtualFileSystem.Default = m_previousVfs;
      ContextBroker.Current = m_previousBroker;
      Dir.Dispose();
    }

    /// <summary>Stands in for the peer messaging: records what would be asked of other participants.</summary>
    private sealed class RecordingRetriever : IContentRetriever
    {
      private readonly List<string> m_uris;

      public RecordingRetriever( List<string> uris ) { m_uris = uris; }

      public IAsyncResult BeginRetrieve( string owner, string uri, Action<AsyncContentRequestStatus<ContentRequestData>> onProgress, Action<AsyncContentRequestStatus<ContentRequestData>> onComplete )
      {
        m_uris.Add( uri );
        return null;
      }
    }
  }
}
