/*
 * Copies a SurfaceModel into a SurfaceData record and back, through one shared instance whose
 * static constructor registers the fog layer converter before any conversion. Objects go through
 * SurfaceObjectConverter's per-type registry and the fog layer through
 * SurfaceLayerConverterRegistry, while the grid and the participant identities use the private
 * helpers at the end. Reading fills an existing model with its events suspended and its
 * initializing flag set. Values the data lacks stay as the model already had them. The background
 * comes back as a reference only, with its image left for SurfaceBackground.Load to fetch.
 */
using System;
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.UI;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Data.Surface.V1;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.Surface.Model;

namespace Nortenia.Surface.DAO
{
  /// <summary>
  /// Copies a surface to and from its stored form, SurfaceData: settings, owners, background
  /// reference, grid, layout, objects (through their registered converters), ink text and layers
  /// (through the layer converters).
  /// </summary>
  public class SurfaceDataConverter
  {
    private static readonly SurfaceDataConverter s_instance = new SurfaceDataConverter();

    /// <summary>
    /// Runs before Instance first returns, so the fog converter that ToData and FromData look up is
    /// registered by then.
    /// </summary>
    static SurfaceDataConverter()
    {
      SurfaceLayerConverterRegistry.RegisterConverter( SurfaceLayers.Fog, new FogOfWarLayerConverter() );
    }

    public static SurfaceDataConverter Instance
    {
      get { return s_instance; }
    }

    public void ToData( SurfaceModel source, SurfaceData target )
    {
      target.Id = source.Id;
      target.Name = source.Name;
      target.Revision = source.Revision;
      // Stored as the enum name; FromData parses it back and falls back to ByObject when the name
      // is unknown or missing.
      target.SnapToGrid = source.SnapToGrid.ToString();
      target.OwningParticipant = ToData( source.OwningParticipant );
      target.ControllingParticipant = ToData( source.ControllingParticipant );
      // Without a background no BackgroundData is written, and FromData then leaves the target's
      // background as it was.
      if( source.HasBackground )
      {
        // The layout crosses between two enum types by name, so each model layout name must also
        // exist in BackgroundLayoutEnum or Enum.Parse throws.
        target.Background = new BackgroundData
                              {
                                Layout = (BackgroundLayoutEnum) Enum.Parse( typeof( BackgroundLayoutEnum ), source.BackgroundImageLayout.ToString() ),
                                ContentRef = ContentSpecConverter.ToData( source.BackgroundImage.Spec )
                              };
      }
      target.Grid = ToData( source.Grid );
      var flow = source.Layout as FlowLayout;
      // The layout name is always written, but flow settings follow only when the layout is a
      // FlowLayout, and FromData rebuilds a layout only from those flow settings.
      target.SurfaceObjectLayout = new LayoutData { Name = source.Layout.LayoutName };
      if( null != flow )
      {
        target.SurfaceObjectLayout.FlowLayout = new FlowLayoutData
                                                  {
                                                    RowPadding = flow.RowPadding,
                                                    ColumnPadding = flow.ColumnPadding,
                                                    CurrentRowHeight = flow.CurrentRowHeight,
                                                    NextLocation = GraphicObjectConverter.ToData( flow.NextLocation )
                                                  };
      }
      // Each object goes through the converter registered for its type; an unregistered type
      // throws InvalidOperationException and stops the whole copy.
      foreach( var obj in source.Objects )
      {
        target.SurfaceObjects.Add( SurfaceObjectConverter.ToData( obj ) );
      }
      target.BackgroundDrawing = source.BackgroundDrawingText;
      // Only the fog layer is written, and FromData likewise acts only on layers carrying the fog
      // layer's name.
      target.Layers.Add( SurfaceLayerConverterRegistry.GetConverter( SurfaceLayers.Fog ).ToData( source.FogOfWarLayer ) );
    }

    public void FromData( SurfaceData data, SurfaceModel target )
    {
      // The flag and the event suspension come first and are undone in the finally block, so the
      // model resumes events even when reading throws partway.
      target.IsInitializing = true;
      target.SuspendEvents();
      try
      {
        target.Name = data.Name;
        target.Revision = data.Revision;
        // A missing stored identity, or one with a blank id, yields null and leaves the target's
        // current owner or controller in place.
        var owner = FromData( data.__OwningParticipant );
        if( null != owner ) target.OwningParticipant = owner;
        var controller = FromData( data.__ControllingParticipant );
        if( null != controller ) target.ControllingParticipant = controller;
        SnapToGridEnum snap;
        target.SnapToGrid = Enum.TryParse( data.SnapToGrid, out snap ) ? snap : SnapToGridEnum.ByObject;
        // The image is restored only when a content reference with a non-empty Uri exists; it
        // arrives unloaded, and its layout name must exist in BackgroundImageLayoutEnum.
        if( null != data.__Background && null != data.Background.__ContentRef && !string.IsNullOrEmpty( data.Background.ContentRef.Uri ) )
        {
          var layout = (BackgroundImageLayoutEnum) Enum.Parse( typeof( BackgroundImageLayoutEnum ), data.Background.Layout.ToString() );
          target.SetBackgroundImage( NotYetLoaded( ContentSpecConverter.FromData( data.Background.ContentRef ) ), layout );
        }
        if( null != data.__Grid ) FromData( data.Grid, target.Grid );
        if( null != data.__SurfaceObjectLayout && null != data.SurfaceObjectLayout.__FlowLayout )
        {
          var flowData = data.SurfaceObjectLayout.FlowLayout;
          var next = GraphicObjectConverter.FromData( flowData.__NextLocation );
          // With no stored next location, placement restarts at the padding corner, as a new
          // FlowLayout does; for example, paddings of 10 give (10, 10).
          target.Layout = new FlowLayout
                            {
                              RowPadding = flowData.RowPadding,
                              ColumnPadding = flowData.ColumnPadding,
                              CurrentRowHeight = flowData.CurrentRowHeight,
                              NextLocation = null == flowData.__NextLocation ? new Point( flowData.ColumnPadding, flowData.RowPadding ) : new Point( next.X, next.Y )
                            };
        }
        if( null != data.__SurfaceObjects )
        {
          foreach( SurfaceObjectData objData in data.SurfaceObjects )
          {
            var obj = SurfaceObjectConverter.FromData( objData );
            // Each object is added at the location its own data carried.
            target.Add( obj, obj.Location );
          }
        }
        target.BackgroundDrawingText = data.BackgroundDrawing;
        if( null != data.__Layers )
        {
          foreach( AttachedPropertyData layerData in data.Layers )
          {
            // Layers with other names are skipped before any converter lookup.
            if( SurfaceLayers.Fog != layerData.Name ) continue;
            // UpdateFrom copies the read layer's state into the model's existing fog layer, so
            // that layer object, and whatever is subscribed to it, stays in place.
            target.FogOfWarLayer.UpdateFrom( SurfaceLayerConverterRegistry.GetConverter( layerData.Name ).FromData( layerData ) );
          }
        }
      }
      finally
      {
        target.ResumeEvents();
        target.IsInitializing = false;
      }
    }

    /// <summary>
    /// Stands for stored content until a view loads it through ISurfaceBackground.Load; only its
    /// reference is known after reading.
    /// </summary>
    private static Content<Image> NotYetLoaded( ContentSpec spec )
    {
      // IsLoaded false is what SurfaceBackground.Load checks before it resolves the spec through
      // its resolver.
      return new Content<Image>( spec, new Bitmap( 1, 1 ) ) { IsLoaded = false };
    }

    private static GridData ToData( ISurfaceGrid grid )
    {
      // Colour is written through ColorUtility and cell shape as its enum name, the forms FromData
      // reads back.
      return new GridData
               {
                 IsVisible = grid.IsVisible,
                 CellSize = grid.CellSizeInPixels,
                 OffsetX = grid.GridOrigin.X,
                 OffsetY = grid.GridOrigin.Y,
                 LineColor = ColorUtility.ToString( grid.Color ),
                 LineThickness = grid.Thickness,
                 CellShape = grid.CellShape.ToString(),
                 CellSizeInWorldUnits = grid.CellSizeInWorldUnits
               };
    }

    private static void FromData( GridData data, ISurfaceGrid grid )
    {
      grid.IsVisible = data.IsVisible;
      // The grid clamps this to its MinimumCellSize, so a stored 5 with a minimum of 10 reads back
      // as 10.
      grid.CellSizeInPixels = data.CellSize;
      grid.GridOrigin = new Point( data.OffsetX, data.OffsetY );
      grid.Color = ColorUtility.ParseColor( data.LineColor );
      grid.Thickness = data.LineThickness;
      GridCellShape shape;
      // An unknown or missing shape name falls back to Square.
      grid.CellShape = Enum.TryParse( data.CellShape, out shape ) ? shape : GridCellShape.Square;
      grid.CellSizeInWorldUnits = data.CellSizeInWorldUnits;
    }

    private static IdentityData ToData( Identity<string> identity )
    {
      // Blank or whitespace ids count as no identity, so nothing is written for them.
      return null == identity || string.IsNullOrWhiteSpace( identity.Id ) ? null : new IdentityData { Id = identity.Id, Name = identity.Name };
    }

    private static Identity<string> FromData( IdentityData data )
    {
      return null == data || string.IsNullOrWhiteSpace( data.Id ) ? null : new Identity<string>( data.Id, data.Name );
    }
  }
}
