/*
 * Runs the user database against a real SQLite file and checks how a missing SQLite provider is
 * reported. The first test points DirectoryUtility at the test output folder, creates the database
 * file, then drives a small DAO over the DiceRolls table through save, update, find and delete,
 * keyed by game id or game system id. The second test opens a connection inside a separate
 * AppDomain whose directory provider points at an empty temporary folder; the exception is caught
 * there and its type and message come back through AppDomain data slots. The directory provider is
 * static state, so each test sets it and resets it in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using CyvoBex.Tests.Commons;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.IO;
using Nortenia.CyvoBex.DAO;
using Xunit;

namespace CyvoBex.Tests.Storage
{
  /// <summary>
  /// The user database on a real SQLite file. DiceDAO's DiceRoll cannot load here, so the same
  /// table and DAO base carry a plain roll with the same columns.
  /// </summary>
  public class UserDatabaseTests
  {
    [Fact]
    public void UserDatabaseIsCreatedOnceAndHoldsTheDiceRollLibrary()
    {
      using( var dir = new TempDir() )
      {
        // The broker looks for its provider through this directory provider; the second test shows
        // the failure when the folder it names is empty.
        DirectoryUtility.SetDirectoryProvider( new DirectoryUtility.ExplicitDirectoryProvider( new PhysicalDirectoryInfo( AppDomain.CurrentDomain.BaseDirectory ), null ) );
        try
        {
          var broker = new SQLiteConnectionBroker();
          string file = Path.Combine( dir.Path, "CyvoBexUserData.db" );
          // The first call creates the file and returns true; the second call on the same file
          // returns false, so the schema is made only once.
          Assert.True( CyvoBexUserDataDB.CreateIfNecessary( broker, file ) );
          Assert.False( CyvoBexUserDataDB.CreateIfNecessary( broker, file ) );

          var dao = new RollDAO( broker, file );
          Guid game = Guid.NewGuid();
          var roll = new Roll { Name = "Attack", Spec = "1d20+5" };
          // Saving the same Roll again after changing Spec updates its row rather than adding one:
          // "1d20+5" becomes "1d20+6", and with the "2d6" roll the game holds two rows, not three.
          dao.SaveWithGame( game, roll );
          roll.Spec = "1d20+6";
          dao.SaveWithGame( game, roll );
          // A null name is accepted; RollConverter copies only Spec, so Name never reaches the
          // stored data.
          dao.SaveWithGame( game, new Roll { Name = null, Spec = "2d6" } );

          // OrderBy makes the comparison independent of the order in which rows come back.
          Assert.Equal( new[] { "1d20+6", "2d6" }, dao.FindByGameId( game ).Select( r => r.Spec ).OrderBy( s => s ) );
          Assert.Equal( roll.Id, dao.FindById( roll.Id ).Id );
          Guid system = Guid.NewGuid();
          var damage = new Roll { Name = "Damage", Spec = "1d8" };
          dao.SaveWithGameSystem( system, damage );
          damage.Spec = "1d8+1";
          dao.SaveWithGameSystem( system, damage );
          // The game system ends with the updated damage roll "1d8+1" and the roll already saved
          // under the game, "1d20+6".
          dao.SaveWithGameSystem( system, roll );
          Assert.Equal( new[] { "1d20+6", "1d8+1" }, dao.FindByGameSystemId( system ).Select( r => r.Spec ).OrderBy( s => s ) );
          dao.Delete( roll.Id );
          // FindById returns null, rather than throwing, for an id whose row was deleted.
          Assert.Null( dao.FindById( roll.Id ) );
        }
        finally
        {
          // Reset in finally so a failed assertion cannot leave the temporary provider in place
          // for later tests.
          DirectoryUtility.ResetDirectoryProvider();
        }
      }
    }

    [Fact]
    public void MissingProviderIsLookedForInBothPlatformFoldersThenReported()
    {
      using( var dir = new TempDir() )
      {
        // The new domain shares this ApplicationBase so it can load the test assembly, but the
        // directory provider it sets and whatever it loads stay separate from this domain's.
        var domain = AppDomain.CreateDomain( "no-sqlite", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory } );
        try
        {
          // DoCallBack takes a delegate with no arguments, so the folder path is passed through
          // the domain's data slots.
          domain.SetData( "appDir", dir.Path );
          domain.DoCallBack( OpenWithoutProvider );
          // The callback records only strings; if no exception was thrown, the slot stays null and
          // this assertion fails.
          Assert.Equal( typeof( CannotLoadDbProviderException ).FullName, domain.GetData( "error" ) );
          // The message must name both platform folders that were searched.
          Assert.Contains( "x64", (string) domain.GetData( "message" ) );
          Assert.Contains( "x86", (string) domain.GetData( "message" ) );
        }
        finally
        {
          // Unloaded in finally so the extra domain does not outlive a failed assertion.
          AppDomain.Unload( domain );
        }
      }
    }

    /// <summary>
    /// Runs inside the other domain. It is static, so the delegate carries no instance across the
    /// domain boundary.
    /// </summary>
    private static void OpenWithoutProvider()
    {
      var appDir = (string) AppDomain.CurrentDomain.GetData( "appDir" );
      DirectoryUtility.SetDirectoryProvider( new DirectoryUtility.ExplicitDirectoryProvider( new PhysicalDirectoryInfo( appDir ), null ) );
      try
      {
        // Only the exception matters here; if the call succeeds, the error slot is left unset.
        new SQLiteConnectionBroker().OpenConnection( Path.Combine( appDir, "CyvoBexUserData.db" ) );
      }
      catch( Exception e )
      {
        AppDomain.CurrentDomain.SetData( "error", e.GetType().FullName );
        AppDomain.CurrentDomain.SetData( "message", e.Message );
      }
    }

    public class RollData
    {
      public string Spec;
    }

    public class Roll : INamed, IUniquelyIdentified
    {
      /// <summary>
      /// Each new Roll gets its own Guid, which serves as the row key the DAO saves under and finds
      /// by.
      /// </summary>
      public Guid Id { get; set; } = Guid.NewGuid();
      public string Name { get; set; }
      public string Spec;
      public event EventHandler<ObjectEventArgs<INamed>> NameChanged;
    }

    private class RollConverter : IExternalIdentityDomainObjectConverter<Roll, RollData>
    {
      /// <summary>
      /// The two-argument overload keeps the stored id; the one-argument overload makes a fresh
      /// Guid. Neither overload restores Name.
      /// </summary>
      public Roll FromData( RollData data, Guid id ) { return new Roll { Id = id, Spec = data.Spec }; }
      public Roll FromData( RollData data ) { return FromData( data, Guid.NewGuid() ); }
      public RollData ToData( Roll roll ) { return new RollData { Spec = roll.Spec }; }
    }

    private class RollDAO : SqliteBasedDomainObjectDAO<Roll, RollData>
    {
      /// <summary>
      /// Uses the same DiceRolls table the database creates, with RollData standing in for the real
      /// dice data.
      /// </summary>
      public RollDAO( IDatabaseConnectionBroker broker, string file ) : base( broker, file, "DiceRolls", new RollConverter() ) { }
    }
  }
}
