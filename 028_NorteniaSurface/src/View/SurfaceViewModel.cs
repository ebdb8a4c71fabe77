/*
 * Adapts one SurfaceModel and its SurfaceViewport to the ISurfaceViewModel that a surface view
 * binds to. Most settings pass straight through to the surface or its grid. The model itself keeps
 * only the active layer, an optional view name, the two pen lists and the last scale it saw.
 * Changes in the viewport and the surface come back as property-change notifications by name, and
 * as the scale, scroll and active-layer events, so bound controls refresh. Sharing and background
 * commands save through DAOBroker.CyvoBexDAO, which is read when they run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Geometry;
using Nortenia.Commons.IO;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.CyvoBex.Resources;
using Nortenia.Surface.Model;

namespace Nortenia.Surface.View
{
  /// <summary>
  /// What one view of a surface shows and how: zoom and scroll, the active layer, the fog view
  /// model, pens, and the surface settings a view edits (name, grid, snapping, background).
  /// </summary>
  public class SurfaceViewModel : ISurfaceViewModel
  {
    private readonly SurfaceModel m_surface;
    private readonly SurfaceViewport m_viewport;
    private readonly FogOfWarViewModel m_fogOfWarViewModel;
    private readonly bool m_isPlayerOnly;
    private readonly ObservableCollection<PenDefinition> m_standardPens = new ObservableCollection<PenDefinition>();
    private readonly ObservableCollection<PenDefinition> m_userPens = new ObservableCollection<PenDefinition>();
    /// <summary>
    /// Starts on the token layer. Changing it through ActiveLayer keeps the fog view model's
    /// IsFogLayerActive in step.
    /// </summary>
    private string m_activeLayer = SurfaceLayers.Tokens;
    private string m_surfaceViewName;
    /// <summary>
    /// The last scaling factor reported, kept so OnViewportChanged can tell a zoom from a plain
    /// scroll.
    /// </summary>
    private double m_scale;

    public event PropertyChangedEventHandler PropertyChanged;
    public event EventHandler ActiveLayerChanged;
    public event EventHandler ScrollOffsetChanged;
    public event EventHandler ScaleChanged;
    /// <summary>
    /// Asks the view to take the keyboard focus.
    /// </summary>
    public event EventHandler FocusRequested;

    public SurfaceViewModel( SurfaceModel surface, SurfaceViewport viewport, bool isPlayerOnly )
    {
      m_surface = surface;
      m_viewport = viewport;
      m_isPlayerOnly = isPlayerOnly;
      m_scale = viewport.ScalingFactor;
      // A player-only view, or any view of a surface the local participant does not control, shows
      // the player fog; only the controlling participant's normal view gets the GM display.
      var fogDisplay = isPlayerOnly || !surface.ControlledByLocalParticipant ? FogDisplayEnum.Player : FogDisplayEnum.GM;
      // The cast requires the surface's fog layer to be a FogOfWarLayer; any other implementation
      // throws InvalidCastException here.
      m_fogOfWarViewModel = new FogOfWarViewModel( (FogOfWarLayer) surface.FogOfWarLayer, surface.Id, fogDisplay );
      // Three built-in pens fill the standard list. SavePen checks against this list as well as
      // the user list.
      m_standardPens.Add( new PenDefinition { Name = "Black Pen", PenType = PenDefinition.PenTypeEnum.Pen, Color = Color.Black } );
      m_standardPens.Add( new PenDefinition { Name = "Red Pen", PenType = PenDefinition.PenTypeEnum.Pen, Color = Color.DarkRed } );
      m_standardPens.Add( new PenDefinition { Name = "Blue Brush", PenType = PenDefinition.PenTypeEnum.Brush, Color = Color.RoyalBlue, StrokeWidth = 12, StrokeHeight = 12 } );
      // The user's own pens come from the pen library, which the local database registers (it may
      // have failed to).
      var penLibrary = SingletonBroker.GetInstance<IDrawingToolsDAO>();
      if( null != penLibrary )
      {
        foreach( var pen in penLibrary.LoadPens() ) m_userPens.Add( pen );
      }
      // Viewport changes feed OnViewportChanged, which turns them into scale and scroll
      // notifications.
      m_viewport.Changed += OnViewportChanged;
      // The handler ignores its arguments and raises every grid-related name, so bindings re-read
      // all grid settings whichever one changed.
      m_surface.GridChanged += ( s, e ) => FirePropertyChanged( "ShowGrid", "SnapToGrid", "GridCellSizeInPixels", "GridThickness", "GridColor", "GridShape", "GridOrigin" );
      // A rename also changes DisplayName unless a view name overrides it, so both names are
      // raised.
      m_surface.NameChanged += ( s, e ) => FirePropertyChanged( "SurfaceName", "DisplayName" );
      m_surface.IsSharedChanged += ( s, e ) => FirePropertyChanged( "IsShared" );
    }

    private void OnViewportChanged( object sender, EventArgs e )
    {
      // Every viewport change is reported as a scroll, but scale events fire only when the factor
      // differs. A scroll at 1.0 raises ScrollOffsetChanged alone. A zoom from 1.0 to 1.5 first
      // raises ScaleChanged, Scale and ZoomPercent, then the scroll ones.
      if( m_scale != m_viewport.ScalingFactor )
      {
        m_scale = m_viewport.ScalingFactor;
        Fire( ScaleChanged );
        FirePropertyChanged( "Scale", "ZoomPercent" );
      }
      Fire( ScrollOffsetChanged );
      FirePropertyChanged( "ScrollOffset" );
    }

    private void Fire( EventHandler handler )
    {
      if( null != handler ) handler( this, EventArgs.Empty );
    }

    private void FirePropertyChanged( params string[] names )
    {
      // The delegate is copied first, so a handler removed between the null check and the calls
      // cannot leave a null to invoke. Each name gets its own event args.
      var handler = PropertyChanged;
      if( null == handler ) return;
      foreach( var name in names ) handler( this, new PropertyChangedEventArgs( name ) );
    }

    public IFogOfWarViewModel FogOfWarViewModel
    {
      get { return m_fogOfWarViewModel; }
    }

    /// <summary>
    /// The layer that takes the user's input (SurfaceLayers: Tokens, Ink or Fog).
    /// </summary>
    public string ActiveLayer
    {
      get { return m_activeLayer; }
      set
      {
        // Setting the layer that is already active raises nothing.
        if( m_activeLayer == value ) return;
        m_activeLayer = value;
        // The fog model's flag follows the layer choice: true only for SurfaceLayers.Fog.
        m_fogOfWarViewModel.IsFogLayerActive = SurfaceLayers.Fog == value;
        Fire( ActiveLayerChanged );
        FirePropertyChanged( "ActiveLayer" );
      }
    }

    #region Pens and pieces

    public ObservableCollection<PenDefinition> StandardPens
    {
      get { return m_standardPens; }
    }

    public ObservableCollection<PenDefinition> UserPens
    {
      get { return m_userPens; }
    }

    public void SavePen( PenDefinition penDef )
    {
      // A pen already in either list, by Equals, is ignored. Otherwise the user list gets what
      // Copy returns, not the caller's instance.
      if( m_standardPens.Contains( penDef ) || m_userPens.Contains( penDef ) ) return;
      m_userPens.Add( penDef.Copy() );
    }

    /// <summary>
    /// No game piece images come with the program.
    /// </summary>
    public IEnumerable<ImageResource> GamePieces
    {
      get { return Enumerable.Empty<ImageResource>(); }
    }

    public void ProvideGamePieceDragData( IDataObject dataObject, object draggeditem )
    {
      // The dragged item is stored under the ImageResource type name as its format, so a drop
      // target looks it up by that name.
      dataObject.SetData( typeof( ImageResource ).Name, draggeditem );
    }

    /// <summary>
    /// Adds the object a registered surface object type makes of the argument, at the middle of
    /// the view; nothing when no type takes it.
    /// </summary>
    private void AddToSurface( object arg )
    {
      var obj = SurfaceObjectRegistry.CreateSurfaceObject( arg );
      if( null == obj ) return;
      var center = m_viewport.Center;
      // Subtracting half the object's size centres it on the view. With the view centred at
      // (500,400), a 100×60 object is placed at (450,370).
      m_surface.Add( obj, new Point( center.X - obj.Width / 2, center.Y - obj.Height / 2 ) );
    }

    public void AddGamePieceToSurface( ImageResource imageResource )
    {
      AddToSurface( imageResource );
    }

    public void AddImageToSurface()
    {
      // When the dialog yields no bitmap, nothing is added.
      var bitmap = DialogUtility.GetBitmapFromFile();
      if( null != bitmap ) AddToSurface( bitmap );
    }

    public void AddIndexCardToSurface()
    {
      throw new NotSupportedException( "There is no index card surface object." );
    }

    public void AddRichTextNoteToSurface()
    {
      throw new NotSupportedException( "There is no rich text note surface object." );
    }

    public void AddTextFieldToSurface()
    {
      throw new NotSupportedException( "There is no text field surface object." );
    }

    public void AddContainerToSurface()
    {
      throw new NotSupportedException( "There is no container surface object." );
    }

    #endregion

    #region Background

    public Bitmap SurfaceIcon
    {
      // Maps get the map icon; every other surface type gets the game-board icon.
      get { return SurfaceTypeEnum.Map == m_surface.SurfaceType ? ProductResources.img_Map_16 : ProductResources.img_gameboard_16; }
    }

    public void SetBackgroundTexture( Form parentForm )
    {
      // The same steps as SetBackgroundImage, but with the Tile layout.
      ChooseBackground( BackgroundImageLayoutEnum.Tile );
    }

    public void SetBackgroundImage( Form parentForm )
    {
      ChooseBackground( BackgroundImageLayoutEnum.Single );
    }

    /// <summary>
    /// The chosen image file is stored as a local resource, so the surface can refer to it when
    /// saved and shared; then the surface is saved.
    /// </summary>
    private void ChooseBackground( BackgroundImageLayoutEnum layout )
    {
      string fileName;
      var bitmap = DialogUtility.GetBitmapFromFile( "a background", Size.Empty, 0, true, false, out fileName );
      // Without a bitmap nothing is stored or saved, and fileName is not read.
      if( null == bitmap ) return;
      IFileInfo file = new PhysicalFileInfo( fileName );
      // The returned spec identifies the stored copy. It travels with the bitmap in the Content,
      // so the saved surface can refer to the file.
      var spec = DAOBroker.CyvoBexDAO.StoreLocalFileResource( ContentType.FromFile( file ), CyvoBexObjectTypeEnum.Image, file );
      m_surface.SetBackgroundImage( new Content<Image>( spec, bitmap ), layout );
      DAOBroker.CyvoBexDAO.Save( m_surface );
    }

    #endregion

    #region Scroll and zoom

    public System.Windows.Point ScrollOffset
    {
      get { return new System.Windows.Point( m_viewport.Location.X, m_viewport.Location.Y ); }
      // Each coordinate is rounded to a whole pixel, so (10.6, 3.4) becomes (11, 3). Math.Round
      // rounds halves to even, so 2.5 becomes 2.
      set { m_viewport.Location = new Point( (int) Math.Round( value.X ), (int) Math.Round( value.Y ) ); }
    }

    public double Scale
    {
      get { return m_viewport.ScalingFactor; }
    }

    public void ZoomOut()
    {
      m_viewport.ZoomOut();
    }

    public void ZoomIn()
    {
      m_viewport.ZoomIn();
    }

    public int ZoomPercent
    {
      get { return m_viewport.CurrentZoom; }
      set { m_viewport.CurrentZoom = value; }
    }

    public void FocusSurface()
    {
      Fire( FocusRequested );
    }

    #endregion

    #region Surface settings

    public bool SnapToGrid
    {
      // Only Always reads as true; any other value reads as false. Writing false stores Never.
      get { return SnapToGridEnum.Always == m_surface.SnapToGrid; }
      set { m_surface.SnapToGrid = value ? SnapToGridEnum.Always : SnapToGridEnum.Never; }
    }

    public bool ShowGrid
    {
      get { return m_surface.Grid.IsVisible; }
      set { m_surface.Grid.IsVisible = value; }
    }

    public string SurfaceViewName
    {
      get { return m_surfaceViewName; }
      // Raises both names on every set, even when the name is unchanged, because DisplayName
      // depends on it.
      set
      {
        m_surfaceViewName = value;
        FirePropertyChanged( "SurfaceViewName", "DisplayName" );
      }
    }

    public string SurfaceName
    {
      get { return m_surface.Name; }
      set { m_surface.Name = value; }
    }

    public int GridCellSizeInPixels
    {
      get { return m_surface.Grid.CellSizeInPixels; }
      set { m_surface.Grid.CellSizeInPixels = value; }
    }

    public int GridThickness
    {
      get { return m_surface.Grid.Thickness; }
      set { m_surface.Grid.Thickness = value; }
    }

    public Color GridColor
    {
      get { return m_surface.Grid.Color; }
      set { m_surface.Grid.Color = value; }
    }

    public GridCellShape GridShape
    {
      get { return m_surface.Grid.CellShape; }
      set { m_surface.Grid.CellShape = value; }
    }

    public Point GridOrigin
    {
      get { return m_surface.Grid.GridOrigin; }
      set { m_surface.Grid.GridOrigin = value; }
    }

    public void ShiftGrid( CardinalDirection cardinalDirection )
    {
      m_surface.Grid.Shift( cardinalDirection.Direction );
    }

    public bool IsShared
    {
      get { return m_surface.IsShared; }
    }

    public string SurfaceId
    {
      get { return m_surface.Id; }
    }

    public string DisplayName
    {
      // A null or empty view name falls back to the surface name. With no view name, a surface
      // named "Cave" shows as "Cave"; with view name "North", it shows "North".
      get { return string.IsNullOrEmpty( m_surfaceViewName ) ? m_surface.Name : m_surfaceViewName; }
    }

    public bool CanControlSurface
    {
      get { return m_surface.ControlledByLocalParticipant; }
    }

    public bool IsPlayerOnly
    {
      get { return m_isPlayerOnly; }
    }

    public void ShareSurface()
    {
      // The flag is set before the save so that the stored surface records it. IsShared is raised
      // only through the constructor's handler, if the surface fires IsSharedChanged.
      m_surface.IsShared = true;
      DAOBroker.CyvoBexDAO.Save( m_surface );
    }

    public void UnshareService()
    {
      // The counterpart of ShareSurface: clears the flag, then saves.
      m_surface.IsShared = false;
      DAOBroker.CyvoBexDAO.Save( m_surface );
    }

    /// <summary>
    /// Opens another view of the surface as the players see it.
    /// </summary>
    public void OpenPlayerView()
    {
      // The new window wraps the same SurfaceModel with isPlayerOnly set, which makes its own view
      // model choose the player fog display.
      SurfaceViewManager.Instance.NewView( m_surface, true );
    }

    #endregion
  }
}
