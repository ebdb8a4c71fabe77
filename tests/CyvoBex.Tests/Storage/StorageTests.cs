/*
 * Runs the storage stack from StorageEnvironment against a temporary folder. It covers moving the
 * data folder, saving and reloading games, resolving missing objects, importing images,
 * auto-saving, listing resource images, invitations, JSON list writes and the content cache.
 * Before each Find, most tests install a fresh ContextBroker so the object found is read back from
 * the store, not taken from the earlier context. StorageEnvironment's Dispose restores the shared
 * file system and broker after every test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.ContentPackaging;
using Nortenia.Commons.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.MessagingInterfaces;
using Xunit;

namespace CyvoBex.Tests.Storage
{
  public class StorageTests
  {
    [Fact]
    public void DataFolderMovesWithItsData()
    {
      using( var env = new StorageEnvironment() )
      {
        // Captured before the move, since Current changes afterwards.
        string oldDir = env.DataFolder.Current.PhysicalName;
        // Store paths map onto folders under the data folder, so this lands in store/Note/n1.
        env.Store.Save( "/store/Note/n1", new MemoryStream( new byte[] { 1, 2, 3 } ) );
        // A file outside the store shows that the whole folder moves, not only stored content.
        File.WriteAllText( Path.Combine( oldDir, "CyvoBexUserData.db" ), "db" );
        string newDir = env.Dir.Sub( "moved" );

        // With true, the existing data moves along, as both file checks confirm.
        env.DataFolder.ChangeFolder( new PhysicalDirectoryInfo( newDir ), true );

        Assert.True( File.Exists( Path.Combine( newDir, "store", "Note", "n1" ) ) );
        Assert.Equal( "db", File.ReadAllText( Path.Combine( newDir, "CyvoBexUserData.db" ) ) );
        // PhysicalName may end with a slash, so it is trimmed before comparing.
        Assert.Equal( newDir, env.Vfs.GetDirectory( "/etdata" ).PhysicalName.TrimEnd( '/' ) );
        // The choice is remembered: a data folder read afresh points at the new place.
        Assert.Equal( newDir, new Nortenia.CyvoBex.Config.CyvoBexDataFolder( env.Vfs, null ).Current.PhysicalName.TrimEnd( '/' ) );
      }
    }

    [Fact]
    public void GameWithACharacterIsSavedListedFoundAndDeletedAndARemovedCharacterStaysOut()
    {
      using( var env = new StorageEnvironment() )
      {
        var character = new Character( Guid.NewGuid().ToString(), "Aria", Participant.LocalParticipant );
        var game = new Game( Guid.NewGuid().ToString(), "Tomb" );
        game.AddDomainObject( character, true );
        // The character is saved on its own so the game's reference resolves locally; the empty
        // RequestedUris check at 783 shows nothing was asked of a peer.
        env.Dao.Save( character );
        DomainObjectRef gameRef = env.Dao.Save( game );

        // Games are listed under the Campaign object type.
        Assert.Equal( new[] { "Tomb" }, env.Dao.GetList<IGame>( CyvoBexObjectTypeEnum.Campaign ).Select( g => g.Name ) );
        ContextBroker.Current = new ContextBroker();
        IGame found = env.Dao.Find<IGame>( gameRef );
        Assert.Equal( game.Id, found.Id );
        Assert.Equal( "Aria", found.FindDomainObjectById( character.Id ).Name );
        Assert.NotNull( found.Context.FindDomainObjectById( character.Id ) );
        Assert.Empty( env.RequestedUris );

        // Removed from the table and the game, as the start program removes a deleted object.
        found.Context.RemoveDomainObject( character.Ref );
        found.RemoveDomainObject( character.Ref );
        env.Dao.Save( found );
        ContextBroker.Current = new ContextBroker();
        Assert.Empty( env.Dao.Find<IGame>( gameRef ).DomainObjects );

        // Delete answers true when it removes the game and false on a second call, when nothing is
        // left.
        Assert.True( env.Dao.Delete( gameRef ) );
        Assert.False( env.Dao.Delete( gameRef ) );
        Assert.Empty( env.Dao.GetList<IGame>( CyvoBexObjectTypeEnum.Campaign ) );
      }
    }

    [Fact]
    public void RenamedGameReloadsUnderItsNewName()
    {
      using( var env = new StorageEnvironment() )
      {
        var game = new Game( Guid.NewGuid().ToString(), "Tomb" );
        // The rename happens before the first save, so only the new name is stored.
        game.Rename( "Crypt" );
        DomainObjectRef gameRef = env.Dao.Save( game );

        ContextBroker.Current = new ContextBroker();
        Assert.Equal( "Crypt", env.Dao.Find<IGame>( gameRef ).Name );
      }
    }

    [Fact]
    public void MissingObjectsResolveToNothingOrAreAskedOfTheirOwner()
    {
      using( var env = new StorageEnvironment() )
      {
        var converter = new DomainObjectRefConverter( env.Dao );
        // This reference is owned by the local participant, so a missing object resolves to null
        // and the completion callback is never called.
        var mine = new DomainObjectRef( "Gone", "Character", "/store/Character/gone" ) { Owner = Participant.LocalParticipant.Id };
        bool completed = false;
        Assert.Null( converter.Resolve( mine, null, o => completed = true ) );
        Assert.False( completed );

        // An object another participant owns is asked of that owner; a placeholder stands in meanwhile.
        var theirs = new DomainObjectRef( "Elsewhere", "Character", "/store/Character/far" ) { Owner = "someone-else" };
        // For another owner, Find returns a placeholder marked Requested, and RecordingRetriever
        // records the URI asked for.
        Character placeholder = env.Dao.Find<Character>( theirs );
        Assert.Equal( ContentStatusEnum.Requested, placeholder.RetrievalStatus );
        Assert.Equal( new[] { "/store/Character/far" }, env.RequestedUris );
        var resolver = new DomainObjectResolver();
        resolver.UseDAO( env.Dao );
        Assert.Null( resolver.Resolve( mine ) );
      }
    }

    [Fact]
    public void ImportedImageFileResolvesToItsImage()
    {
      using( var env = new StorageEnvironment() )
      {
        // A 40 by 30 PNG lets the image check below confirm real decoding.
        string png = env.WriteImage( Path.Combine( env.Dir.Path, "in", "map.png" ), 40, 30 );
        // The spec's size must equal the source file's length in bytes.
        ContentSpec spec = env.Dao.StoreLocalFileResource( CyvoBexObjectTypeEnum.Image, new PhysicalFileInfo( png ) );

        Assert.Equal( ContentType.ImagePng, spec.ContentType );
        Assert.Equal( new FileInfo( png ).Length, spec.Size );
        // A Local status and the 40 by 30 size show the image came from the store without any peer
        // request.
        Content<Image> content = env.Resolver.Resolve<Image>( spec );
        Assert.Equal( ContentStatusEnum.Local, content.Status );
        Assert.Equal( new Size( 40, 30 ), content.Value.Size );
        Assert.Empty( env.RequestedUris );
      }
    }

    [Fact]
    public void ChangedGameIsAutoSaved()
    {
      using( var env = new StorageEnvironment() )
      {
        var game = new Game( Guid.NewGuid().ToString(), "Tomb" );
        DomainObjectRef gameRef = env.Dao.Save( game );
        ContextBroker.Current.Game = game;
        // TickNowWatcher lets the test run the recurring save at once instead of waiting for the
        // interval.
        var watcher = new TickNowWatcher( env.Dao );
        bool saved = false;
        watcher.SavedDomainObject += ( s, e ) => saved = true;
        try
        {
          watcher.StartWatching( game );
          game.Description = "A crypt under the hill";
          // One tick after the change must save the game and raise SavedDomainObject.
          watcher.Tick();
          Assert.True( saved );
        }
        finally
        {
          // Stopped in finally so the watcher does not outlive the test.
          watcher.Stop();
        }
        ContextBroker.Current = new ContextBroker();
        // The reloaded game carries the description, proving the auto-save reached the store.
        Assert.Equal( "A crypt under the hill", ( (Game) env.Dao.Find<IGame>( gameRef ) ).Description );
      }
    }

    /// <summary>Runs the auto-save's recurring work at once rather than after its interval.</summary>
    private sealed class TickNowWatcher : AutoSaveGameWatcher
    {
      public TickNowWatcher( ICyvoBexDAO dao ) : base( dao ) { }
      /// <summary>
      /// Calls the base class's recurring work directly.
      /// </summary>
      public void Tick() { DoWork(); }
    }

    [Fact]
    public void ResourceLibraryListsFolderAndZipPackageImages()
    {
      using( var env = new StorageEnvironment() )
      {
        // The resource library reads from a resources folder under the data folder.
        string resources = Path.Combine( env.DataFolder.Current.PhysicalName, "resources" );
        env.WriteImage( Path.Combine( resources, "Tokens", "elf.png" ), 64, 64 );
        string src = env.Dir.Sub( "src" );
        // Inside the package, the orc image sits one folder below Tokens, in Monsters.
        env.WriteImage( Path.Combine( src, "pack", "Tokens", "Monsters", "orc.png" ), 64, 64 );
        ContentPackage.Create( new FileInfo( Path.Combine( resources, "pack.zip" ) ), new DirectoryInfo( Path.Combine( src, "pack" ) ), name => false, null );

        // Every listed resource gets a 16 by 16 thumbnail, whatever its source size.
        var found = new ResourceDAO().GetResources( "Tokens", new Size( 16, 16 ) ).ToList();

        Assert.Equal( new[] { "elf.png", "orc.png" }, found.Select( r => Path.GetFileName( r.ContentSpec.Uri ) ).OrderBy( n => n ) );
        // A subfolder under the category inside the zip becomes the resource's Group.
        Assert.Equal( "Monsters", found.Single( r => r.ContentSpec.Uri.EndsWith( "orc.png" ) ).Group );
        Assert.All( found, r => Assert.Equal( new Size( 16, 16 ), r.Thumbnail.Size ) );
      }
    }

    [Fact]
    public void InvitationIsKeptWithItsGame()
    {
      using( var env = new StorageEnvironment() )
      {
        var game = new Game( Guid.NewGuid().ToString(), "Tomb" );
        DomainObjectRef gameRef = env.Dao.Save( game );
        IInvitationDAO invitations = env.Dao.InvitationDAO;

        // Adding answers true for a new code, false for an identical repeat, and true when the
        // password changes; the change replaces the entry, so Single finds "new".
        Assert.True( invitations.AddInvitationToGame( game.Id, new Invitation( "c1", "pw" ) ) );
        Assert.False( invitations.AddInvitationToGame( game.Id, new Invitation( "c1", "pw" ) ) );
        Assert.True( invitations.AddInvitationToGame( game.Id, new Invitation( "c1", "new" ) ) );

        Assert.Equal( "new", invitations.RetrieveInvitationsForGame( game.Id ).Single().Password );
        Assert.Equal( "c1", env.Dao.Find<IGame>( gameRef ).Invitations.Single().InvitationCode );
        // An unknown game reads as an empty list, but adding to it throws InvalidStateException.
        Assert.Empty( invitations.RetrieveInvitationsForGame( "no-such-game" ) );
        Assert.Throws<InvalidStateException>( () => invitations.AddInvitationToGame( "no-such-game", new Invitation( "c1", "pw" ) ) );
      }
    }

    [Fact]
    public void TwoItemsAddedInARowToAJsonListAreBothKept()
    {
      using( new StorageEnvironment() )
      {
        // Created inside StorageEnvironment so the /etdata path in its base arguments resolves.
        var dao = new NameListDAO();
        // The background writer never ends, so it must not count as pending work of the test.
        var context = System.Threading.SynchronizationContext.Current;
        System.Threading.SynchronizationContext.SetSynchronizationContext( null );
        // The two adds come back to back, which is the case where one write could lose the other.
        dao.AddItem( new NamedItem { Id = "a" } );
        dao.AddItem( new NamedItem { Id = "b" } );
        System.Threading.SynchronizationContext.SetSynchronizationContext( context );

        // The list is written in the background; wait until the file holds the second item.
        var file = dao.GetTestHooks().GetDataFile();
        // Polls up to 50 times at 100 ms each for the second item to reach the file.
        for( int i = 0; i < 50 && !( file.Exists && file.ReadIntoString().Contains( "\"b\"" ) ); i++ )
          System.Threading.Thread.Sleep( 100 );

        // Both ids must load back, in the order they were added.
        Assert.Equal( new[] { "a", "b" }, dao.LoadItems().Select( item => item.Id ) );
      }
    }

    [Fact]
    public void CachedPlainFileStartingWithABracketReadsBackWhole()
    {
      // Plain text that starts with a bracket must come back whole from the cache.
      const string Text = "[Scene 1] The party meets.";
      // An in-memory root keeps the cache off the disk.
      var cacheDir = InMemoryDirectoryInfo.CreateRoot( "cache" );
      using( var writer = new StreamWriter( cacheDir.GetFile( "note" ).OpenCreate() ) )
        writer.Write( Text );
      using( var reader = new StreamReader( new ContentCache( cacheDir ).Find( "note" ) ) )
        Assert.Equal( Text, reader.ReadToEnd() );
    }

    public class NamedItem
    {
      public string Id { get; set; }
    }

    private sealed class NameListDAO : JsonListDAO<NamedItem>
    {
      /// <summary>
      /// The base class takes a list name, the file path under /etdata, the item's key selector,
      /// and a callback that does nothing here.
      /// </summary>
      public NameListDAO() : base( "Names", "/etdata/store/items/names.json", item => item.Id, ( found, item ) => { } ) { }
    }
  }
}
