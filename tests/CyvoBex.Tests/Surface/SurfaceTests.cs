/*
 * Checks the map module against storage, the ribbon and messaging. One test saves a fully set map
 * through the DAO and compares the loaded copy field by field. Two tests use a ModuleScene with
 * the module connected: one creates and opens a map from the ribbon, and one reveals a fog zone,
 * saves it through the captured action and replays that action's message onto a second copy of the
 * map. The last test encodes two ink actions in one message and parses them back. Several tests
 * assign a new ContextBroker.Current partway through to read back from storage or to act as
 * another participant.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyvoBex;
using CyvoBex.Tests.Characters;
using CyvoBex.Tests.Storage;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.IO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Ink.DrawingActions;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.CyvoBex.Maps;
using Nortenia.CyvoBex.Maps.UI;
using Nortenia.CyvoBex.Messaging.Actions;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.MessagingFramework;
using Nortenia.Surface.Model;
using Xunit;

namespace CyvoBex.Tests.Surface
{
  // Surface objects, the background brush and the ink strokes are WPF types, which Mono cannot
  // load; these tests keep to what a map stores without them.
  public class SurfaceTests
  {
    [Fact]
    public void MapSavedThroughTheMapHandlerIsLoadedBackEqual()
    {
      using( var env = new StorageEnvironment() )
      {
        // The module is plugged into this storage stack with no messenger, since this test only
        // saves and loads.
        new MapModule().Initialize( env.Store, env.Resolver, env.Dao, null );
        var file = new PhysicalFileInfo( env.WriteImage( env.Dir.Sub( "in" ) + "/floor.png", 30, 20 ) );
        // Writes a real 30×20 PNG and stores it as an image resource; the returned spec is the
        // reference the map keeps.
        var spec = env.Dao.StoreLocalFileResource( ContentType.FromFile( file ), CyvoBexObjectTypeEnum.Image, file );

        var map = Map.New();
        map.Name = "Crypt";
        map.SnapToGrid = SnapToGridEnum.Always;
        // The map stores only the spec; the size check later resolves the image again from that
        // spec, so 30×20 comes from the stored PNG.
        map.SetBackgroundImage( new Content<Image>( spec, new Bitmap( 30, 20 ) ), BackgroundImageLayoutEnum.Tile );
        map.Grid.IsVisible = true;
        map.Grid.CellSizeInPixels = 40;
        map.Grid.GridOrigin = new Point( 5, 7 );
        map.Grid.Color = Color.FromArgb( 255, 200, 10, 10 );
        map.Grid.CellShape = GridCellShape.Hex;
        map.Grid.CellSizeInWorldUnits = 10;
        map.BackgroundDrawingText = "stroke-guid|AAEC";
        var fog = (FogOfWarLayer) map.FogOfWarLayer;
        fog.IsFogEnabled = true;
        fog.ShowZoneBorders = true;
        // One revealed rectangle and one hidden polygon with a fractional point cover both shapes,
        // both states and non-integer coordinates.
        fog.AddZone( new FogZone( "z1", FogZone.RectangleShape, new RectangleF( 10, 20, 30, 40 ), null, true ) );
        fog.AddZone( new FogZone( "z2", FogZone.PolygonShape, new RectangleF( 0, 0, 10.5f, 8 ), new[] { new PointF( 0, 0 ), new PointF( 10.5f, 0 ), new PointF( 5, 8 ) }, false ) );

        // Save returns the reference that Find takes, so the map is read back through the map
        // handler.
        var loaded = env.Dao.Find<Map>( env.Dao.Save( map ) );

        // A different instance shows that the loaded map was built from storage and not handed
        // back from memory.
        Assert.NotSame( map, loaded );
        Assert.Equal( map.Id, loaded.Id );
        Assert.Equal( "Crypt", loaded.Name );
        Assert.Equal( map.OwningParticipant.Id, loaded.OwningParticipant.Id );
        Assert.Equal( SurfaceTypeEnum.Map, loaded.SurfaceType );
        Assert.Equal( SnapToGridEnum.Always, loaded.SnapToGrid );
        Assert.Equal( BackgroundImageLayoutEnum.Tile, loaded.BackgroundImageLayout );
        Assert.Equal( spec.Uri, loaded.BackgroundImage.Spec.Uri );
        Assert.Equal( new Size( 30, 20 ), env.Resolver.ResolveToValue<Image>( loaded.BackgroundImage.Spec ).Size );
        Assert.True( loaded.Grid.IsVisible );
        Assert.Equal( 40, loaded.Grid.CellSizeInPixels );
        Assert.Equal( new Point( 5, 7 ), loaded.Grid.GridOrigin );
        // Compared as ARGB values because Color equality also looks at how the color was created,
        // not just its channels.
        Assert.Equal( map.Grid.Color.ToArgb(), loaded.Grid.Color.ToArgb() );
        Assert.Equal( GridCellShape.Hex, loaded.Grid.CellShape );
        Assert.Equal( 10, loaded.Grid.CellSizeInWorldUnits );
        Assert.Equal( "stroke-guid|AAEC", loaded.BackgroundDrawingText );
        var loadedFog = (FogOfWarLayer) loaded.FogOfWarLayer;
        Assert.True( loadedFog.IsFogEnabled );
        Assert.True( loadedFog.ShowZoneBorders );
        // Describe flattens each zone into one string, so the two sequences are compared zone by
        // zone in order.
        Assert.Equal( fog.Zones.Select( Describe ), loadedFog.Zones.Select( Describe ) );
      }
    }

    [Fact]
    public void NewMapIsSavedAddedToTheGameAndOpensFromTheMapsPage()
    {
      using( var scene = new ModuleScene() )
      {
        ConnectMapModule( scene );
        var window = new MainForm( "Tomb" );
        window.Show();
        var maps = new MapRibbon( scene.Game, scene.Storage.Dao );
        maps.ShowMapsIn( window.AddGallery( MapUI.str_MapsTab_Caption, CyvoBexObjectTypeEnum.Map, maps.Commands ) );
        var opened = new List<Map>();
        maps.RequestedOpenMapPrivate += ( sender, e ) => opened.Add( e.GetDomainObjectTypeSpecific() );

        // Finds the ribbon button by its text and clicks it; Single() fails unless exactly one
        // such button exists.
        Descendants( window.Ribbon ).OfType<Button>().Single( button => button.Text == MapUI.str_NewMap_Private ).PerformClick();

        // The click adds exactly one map to the game, under the default name. The map is not in
        // the game's context, because it was created as private, and it is requested open once.
        var map = Assert.Single( scene.Game.FindObjects<Map>() );
        Assert.Equal( MapUI.str_MapNew, map.Name );
        Assert.False( scene.Game.Context.Contains( map ) );
        Assert.Equal( new[] { map }, opened );
        var item = Descendants( window.Ribbon ).OfType<PictureBox>().Single();
        // A PictureBox has no PerformClick, so the protected OnClick is invoked by reflection to
        // raise Click as a user would; the gallery item then asks to open the same map a second
        // time.
        typeof( Control ).GetMethod( "OnClick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( item, new object[] { EventArgs.Empty } );
        Assert.Equal( new[] { map, map }, opened );
        ContextBroker.Current = new ContextBroker();
        // Read through the DAO after the broker swap, the map carries the default name, which
        // shows that the click saved it.
        Assert.Equal( MapUI.str_MapNew, scene.Storage.Dao.Find<Map>( map.Ref ).Name );
      }
    }

    [Fact]
    public void RevealedZoneIsSavedByItsOwnerAndReachesAPeerInAMessage()
    {
      using( var scene = new ModuleScene() )
      {
        ConnectMapModule( scene );
        var map = Map.New();
        var zone = new FogZone( "z1", FogZone.RectangleShape, new RectangleF( 10, 20, 30, 40 ), null, false );
        ( (FogOfWarLayer) map.FogOfWarLayer ).AddZone( zone );
        // Same Id as map and a copy of the zone: this stands in for the peer's own copy of the
        // surface.
        var theirs = new Map( map.Id );
        ( (FogOfWarLayer) theirs.FogOfWarLayer ).AddZone( zone.Copy() );
        scene.Game.AddDomainObject( map, false );
        // As the start program hands on a loaded game's objects.
        DomainObjectMediator.AddObjectToUX( map, true );
        IUserAction requested = null;
        EventHandler<ObjectEventArgs<IUserAction>> onAction = ( sender, e ) => requested = e.Object;
        // UserActionRequested is a static event, so the handler is removed in finally to keep it
        // from catching actions in later tests.
        UserActionChannel.UserActionRequested += onAction;
        try
        {
          zone.IsRevealed = true;
        }
        finally
        {
          UserActionChannel.UserActionRequested -= onAction;
        }
        // Revealing the zone only raises the action; executing it is what the storage check below
        // depends on.
        requested.Exec();

        // A new broker with an unrelated game stands in for another session, and the map is read
        // back from the DAO.
        ContextBroker.Current = new ContextBroker { Game = new Game( Guid.NewGuid().ToString(), "Theirs" ) };
        var saved = scene.Storage.Dao.Find<Map>( map.Ref );
        Assert.NotSame( map, saved );
        Assert.True( ( (FogOfWarLayer) saved.FogOfWarLayer ).Zones.Single().IsRevealed );
        ContextBroker.Current.GameContext.AddDomainObject( theirs );
        // A player who is not the host becomes the local participant, so the action runs as a peer
        // receives it.
        Participant.LocalParticipant = new Participant( new Identity<string>( "them", "Them" ), ParticipantRole.Player, false );
        SurfaceLayerChanged.Register( scene.Messenger.ActionRegistry );
        // The action goes to a message and back through the registry, then runs against theirs,
        // which shares map's Id, the id the message names its surface by.
        scene.Messenger.ActionRegistry.GetAction( ActionMessageFactory.ToMessage( (SurfaceLayerChanged) requested ) ).Exec();
        Assert.True( ( (FogOfWarLayer) theirs.FogOfWarLayer ).Zones.Single().IsRevealed );
      }
    }

    [Fact]
    public void InkActionsReachThePeersSurfaceInOneMessage()
    {
      var map = Map.New();
      ContextBroker.Current = new ContextBroker { Game = new Game( Guid.NewGuid().ToString(), "Tomb" ) };
      ContextBroker.Current.GameContext.AddDomainObject( map );
      var registry = new UserActionRegistry();
      SurfaceLayerChanged.Register( registry );
      // The first argument marks the action as started here; both drawing actions travel in this
      // one SurfaceLayerChanged.
      var sent = new SurfaceLayerChanged( true, map, new IDrawingAction[] { new RemoveStroke( Guid.NewGuid() ), new ClearAllStrokes() } );

      var message = ActionMessageFactory.ToMessage( sent );
      var received = (SurfaceLayerChanged) registry.GetAction( message );

      // The parsed copy reports that it was not started locally, even though the sent action was.
      Assert.False( received.IsLocallyInitiated );
      Assert.Equal( map.Id, received.SurfaceId );
      // Serialising the received action again gives the exact payload, so both drawing actions
      // came through intact and in order.
      Assert.Equal( message.Payload, received.Serialize() );
    }

    /// <summary>
    /// The map module plugged in, as the start program does.
    /// </summary>
    private static void ConnectMapModule( ModuleScene scene )
    {
      var module = new MapModule();
      module.Initialize( scene.Storage.Store, scene.Storage.Resolver, scene.Storage.Dao, scene.Messenger );
      module.ConnectToUI( null, UIThemeController.Instance, scene.Ribbon, scene.Game );
    }

    private static IEnumerable<Control> Descendants( Control parent )
    {
      // Recursive and depth first, so controls nested inside other controls are found as well as
      // direct children.
      return parent.Controls.Cast<Control>().SelectMany( child => new[] { child }.Concat( Descendants( child ) ) );
    }

    private static string Describe( FogZone zone )
    {
      // Joins a zone's id, shape, bounds, reveal state and points into one string, so two zones
      // compare equal only if all of these match.
      return string.Join( ";", zone.Id, zone.Shape, zone.Bounds, zone.IsRevealed, string.Join( " ", zone.Points ) );
    }
  }
}
