using System.Drawing;
using System.Linq;
using CyvoBex.Tests.Storage;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.IO;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.CyvoBex.Maps;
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
        new MapModule().Initialize( env.Store, env.Resolver, env.Dao, null );
        var file = new PhysicalFileInfo( env.WriteImage( env.Dir.Sub( "in" ) + "/floor.png", 30, 20 ) );
        var spec = env.Dao.StoreLocalFileResource( ContentType.FromFile( file ), CyvoBexObjectTypeEnum.Image, file );

        var map = Map.New();
        map.Name = "Crypt";
        map.SnapToGrid = SnapToGridEnum.Always;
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
        fog.AddZone( new FogZone( "z1", FogZone.RectangleShape, new RectangleF( 10, 20, 30, 40 ), null, true ) );
        fog.AddZone( new FogZone( "z2", FogZone.PolygonShape, new RectangleF( 0, 0, 10.5f, 8 ), new[] { new PointF( 0, 0 ), new PointF( 10.5f, 0 ), new PointF( 5, 8 ) }, false ) );

        var loaded = env.Dao.Find<Map>( env.Dao.Save( map ) );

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
        Assert.Equal( map.Grid.Color.ToArgb(), loaded.Grid.Color.ToArgb() );
        Assert.Equal( GridCellShape.Hex, loaded.Grid.CellShape );
        Assert.Equal( 10, loaded.Grid.CellSizeInWorldUnits );
        Assert.Equal( "stroke-guid|AAEC", loaded.BackgroundDrawingText );
        var loadedFog = (FogOfWarLayer) loaded.FogOfWarLayer;
        Assert.True( loadedFog.IsFogEnabled );
        Assert.True( loadedFog.ShowZoneBorders );
        Assert.Equal( fog.Zones.Select( Describe ), loadedFog.Zones.Select( Describe ) );
      }
    }

    private static string Describe( FogZone zone )
    {
      return string.Join( ";", zone.Id, zone.Shape, zone.Bounds, zone.IsRevealed, string.Join( " ", zone.Points ) );
    }
  }
}
