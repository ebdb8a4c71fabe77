/*
 * Builds the on-screen view of one surface model and keeps it in step with the model. The
 * constructor stacks the WPF layers inside an ElementHost, fills them from the model and
 * subscribes to model events. Each event is handled on the control's thread by placing, adding or
 * removing object elements, or by redrawing the background, grid or ink. m_elements holds one WPF
 * element per object, and each element's DataContext leads mouse handlers back to its object. A
 * dragged object's element moves on its own until release, when the move is committed to the
 * model; user ink goes from InkCanvasHost to the model as drawing actions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CommonInterfaces.Graphic;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.EventHandling;
using Nortenia.CyvoBex.FogOfWar;
using Nortenia.CyvoBex.Ink;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.CyvoBex.Resources;
using Nortenia.CyvoBex.UICommon;
using Cursor = System.Windows.Forms.Cursor;
using Control = System.Windows.Forms.Control;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = System.Windows.DragEventArgs;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Image = System.Drawing.Image;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;
using UserControl = System.Windows.Forms.UserControl;

namespace Nortenia.Surface.View
{
  /// <summary>
  /// Shows one surface: a WinForms control holding a WPF canvas with, from the bottom up, the
  /// background, the grid, the ink, the objects and the fog of war. A tool strip picks the layer
  /// that takes input and its tool.
  /// </summary>
  public class SurfaceView : UserControl, ISurfaceView, ISurfaceView2
  {
    private readonly SurfaceModel m_surface;
    private readonly SurfaceViewport m_viewport;
    private readonly SurfaceViewModel m_viewModel;
    private readonly ElementHost m_host = new ElementHost { Dock = DockStyle.Fill };
    private readonly ToolStrip m_toolStrip = new ToolStrip { Dock = DockStyle.Top };
    private readonly System.Windows.Forms.ToolTip m_toolTip = new System.Windows.Forms.ToolTip();
    private readonly ScrollViewer m_scroller = new ScrollViewer { HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
    private readonly Grid m_layers = new Grid { HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top, AllowDrop = true };
    private readonly ScaleTransform m_scale = new ScaleTransform( 1, 1 );
    private readonly System.Windows.Shapes.Rectangle m_background = new System.Windows.Shapes.Rectangle { Fill = System.Windows.Media.Brushes.White };
    private readonly System.Windows.Shapes.Rectangle m_gridLines = new System.Windows.Shapes.Rectangle { IsHitTestVisible = false };
    private readonly InkCanvasHost m_inkHost;
    private readonly Canvas m_objects = new Canvas { Background = System.Windows.Media.Brushes.Transparent, Focusable = true };
    private readonly FogOfWarSurfaceCanvasLayer m_fog = new FogOfWarSurfaceCanvasLayer();
    /// <summary>
    /// One element per shown object. AddElement ignores an object that is already here, and
    /// ClearElements empties this together with the canvas.
    /// </summary>
    private readonly Dictionary<ISurfaceObject, FrameworkElement> m_elements = new Dictionary<ISurfaceObject, FrameworkElement>();
    /// <summary>
    /// Each command is bound once per view, however many objects offer it. This set is not cleared
    /// on Reload, so the bindings survive a reload.
    /// </summary>
    private readonly HashSet<RoutedCommand> m_boundCommands = new HashSet<RoutedCommand>();
    private readonly Form m_uiThreadForm;
    /// <summary>
    /// Pointer position, in m_objects coordinates, at the press that started a drag; it is
    /// meaningful only while m_dragged is set.
    /// </summary>
    private System.Windows.Point m_dragStart;
    /// <summary>
    /// The object being dragged, or null when no drag is in progress; mouse move and release do
    /// nothing while this is null.
    /// </summary>
    private ISurfaceObject m_dragged;

    public event EventHandler<ObjectEventArgs<double>> ScaleChanged;

    public SurfaceView( SurfaceModel surface, bool isPlayerOnly, Form uiThreadForm )
    {
      m_surface = surface;
      m_uiThreadForm = uiThreadForm;
      // Both sizes are read through lambdas, so the viewport always sees the current control size
      // and canvas size.
      m_viewport = new SurfaceViewport( () => ClientSize, () => m_surface.CanvasSizeInPixels );
      m_viewModel = new SurfaceViewModel( surface, m_viewport, isPlayerOnly );
      // The ElementHost is passed as the host control, so the ink host's AsControl and SetFocus go
      // through it.
      m_inkHost = new InkCanvasHost( new InkCanvasUserControl(), m_host );

      // Later children of a Grid are drawn on top, so this order puts the fog over the objects,
      // the objects over the ink, the ink over the grid lines and those over the background.
      m_layers.Children.Add( m_background );
      m_layers.Children.Add( m_gridLines );
      m_layers.Children.Add( m_inkHost.InkControl );
      m_layers.Children.Add( m_objects );
      m_layers.Children.Add( m_fog );
      // A layout transform, unlike a render transform, changes the size the ScrollViewer measures,
      // so the scroll bars follow the zoom.
      m_layers.LayoutTransform = m_scale;
      m_scroller.Content = m_layers;
      m_host.Child = m_scroller;
      Controls.Add( m_host );
      Controls.Add( m_toolStrip );

      m_fog.ViewModel = m_viewModel.FogOfWarViewModel;
      // Zones are selected and edited through their menu until a drawing tool is chosen.
      m_viewModel.FogOfWarViewModel.SetSurfaceTool( SurfaceToolEnum.Select );
      // SetBackground, reached from here, also sizes the layers, so the canvas has its size before
      // anything else is shown on it.
      ShowBackground();
      ShowGrid();
      ShowDrawing();
      foreach( var obj in m_surface.Objects ) AddElement( obj );
      BuildToolStrip();
      // Sets which layer takes mouse input; later changes arrive through ActiveLayerChanged.
      ApplyActiveLayer();

      m_viewport.Changed += ( s, e ) => ApplyViewport();
      m_scroller.ScrollChanged += ( s, e ) => m_viewModel.ScrollOffset = new System.Windows.Point( m_scroller.HorizontalOffset, m_scroller.VerticalOffset );
      m_viewModel.ActiveLayerChanged += ( s, e ) => ApplyActiveLayer();
      m_viewModel.FocusRequested += ( s, e ) => Focus();
      m_inkHost.StrokeCollectionUpdated += ( s, e ) => m_surface.UpdateDrawingFromLocalParticipant( e.Object );
      m_objects.MouseMove += OnObjectsMouseMove;
      m_objects.MouseLeftButtonUp += OnObjectsMouseUp;
      m_objects.KeyDown += OnObjectsKeyDown;
      m_layers.Drop += OnDrop;

      // Model events may come from other threads, so OnUIThread runs each handler on this
      // control's thread.
      m_surface.ObjectAdded += ( s, e ) => OnUIThread( () => AddElement( e.SurfaceObject ) );
      m_surface.ObjectRemoved += ( s, e ) => OnUIThread( () => RemoveElement( e.SurfaceObject ) );
      m_surface.ObjectsCleared += ( s, e ) => OnUIThread( ClearElements );
      m_surface.ObjectMoved += ( s, e ) => OnUIThread( () => PlaceElement( e.SurfaceObject ) );
      m_surface.ObjectResized += ( s, e ) => OnUIThread( () => PlaceElement( e.SurfaceObject ) );
      m_surface.ObjectRotationChanged += ( s, e ) => OnUIThread( () => PlaceElement( e.SurfaceObject ) );
      m_surface.ObjectVisiblityChanged += ( s, e ) => OnUIThread( () => PlaceElement( e.SurfaceObject ) );
      m_surface.BackgroundChanged += ( s, e ) => OnUIThread( ShowBackground );
      m_surface.GridChanged += ( s, e ) => OnUIThread( ShowGrid );
      m_surface.BackgroundDrawingReplaced += ( s, e ) => OnUIThread( ShowDrawing );
      // Ink applied from elsewhere (another participant or another view of this surface) is
      // taken as known, so this view does not report it as its user's.
      m_surface.BackgroundDrawingUpdated += ( s, e ) => OnUIThread( m_inkHost.Resynchronize );
      // Invalidated and Updated both rebuild everything the view shows from the model.
      m_surface.Invalidated += ( s, e ) => OnUIThread( Reload );
      m_surface.Updated += ( s, e ) => OnUIThread( Reload );
    }

    public SurfaceViewModel ViewModel
    {
      get { return m_viewModel; }
    }

    private void OnUIThread( Action action )
    {
      this.InvokeIfRequired( c => action() );
    }

    #region Layers

    private void SizeLayers()
    {
      // The layers grid takes the canvas size. The background and grid-line rectangles stretch to
      // fill it, and the ink control is sized to match.
      var size = m_surface.CanvasSizeInPixels;
      m_layers.Width = size.Width;
      m_layers.Height = size.Height;
      m_inkHost.InkControl.Resize( size );
      m_inkHost.InkControl.InkCanvasWidth = size.Width;
      m_inkHost.InkControl.InkCanvasHeight = size.Height;
    }

    /// <summary>
    /// Loads the background image (through the application's content resolver) and paints it.
    /// </summary>
    private void ShowBackground()
    {
      var background = m_surface.Background;
      if( null != background && null != ApplicationObjects.Current )
      {
        background.Load( ApplicationObjects.Current.ContentResolver );
      }
      SetBackground( background );
    }

    public void SetBackground( ISurfaceBackground surfaceBackground )
    {
      // With no background the canvas is painted plain white. Every call also resizes the layers
      // to the current canvas size.
      m_background.Fill = null == surfaceBackground ? System.Windows.Media.Brushes.White : surfaceBackground.CreateBrush();
      SizeLayers();
    }

    /// <summary>
    /// Grid lines are one cell outline tiled from the grid origin.
    /// </summary>
    private void ShowGrid()
    {
      var grid = m_surface.Grid;
      // When the grid is hidden the method returns before building a brush, so turning the grid
      // back on redraws it from the current settings.
      m_gridLines.Visibility = grid.IsVisible ? Visibility.Visible : Visibility.Collapsed;
      if( !grid.IsVisible ) return;
      var cell = grid.CellSizeInPixels;
      var color = System.Windows.Media.Color.FromArgb( grid.Color.A, grid.Color.R, grid.Color.G, grid.Color.B );
      // Each tile draws the outline of one cell, and tiling repeats it over the whole rectangle,
      // so neighbouring outlines form the lines. With origin (10,5) and a 50-pixel cell, tiles
      // start at x 10, 60, 110 and y 5, 55, 105, and the tiling also extends left and up from the
      // origin.
      m_gridLines.Fill = new DrawingBrush
                           {
                             TileMode = TileMode.Tile,
                             ViewportUnits = BrushMappingMode.Absolute,
                             Viewport = new Rect( grid.GridOrigin.X, grid.GridOrigin.Y, cell, cell ),
                             Drawing = new GeometryDrawing( null, new System.Windows.Media.Pen( new SolidColorBrush( color ), grid.Thickness ), new RectangleGeometry( new Rect( 0, 0, cell, cell ) ) )
                           };
    }

    /// <summary>
    /// The ink canvas edits the surface's own drawing, which is made empty if there is none yet.
    /// </summary>
    private void ShowDrawing()
    {
      if( null == m_surface.BackgroundDrawing )
      {
        // This writes an empty drawing into the model itself, so the ink canvas always has a
        // collection to edit.
        m_surface.BackgroundDrawing = new InkDrawing( new StrokeCollection() );
      }
      m_inkHost.ShowDrawing( m_surface.BackgroundDrawing );
    }

    private void Reload()
    {
      // All elements are dropped and rebuilt rather than compared; the command bindings stay
      // because m_boundCommands is kept.
      ClearElements();
      foreach( var obj in m_surface.Objects ) AddElement( obj );
      ShowBackground();
      ShowGrid();
      ShowDrawing();
    }

    /// <summary>
    /// Only the active layer takes mouse input; the others let it through.
    /// </summary>
    private void ApplyActiveLayer()
    {
      var layer = m_viewModel.ActiveLayer;
      // Only hit-testing changes here. The fog lies on top, so without this it would catch every
      // click. With Tokens active, only the object canvas receives the mouse.
      m_inkHost.InkControl.IsHitTestVisible = SurfaceLayers.Ink == layer;
      m_objects.IsHitTestVisible = SurfaceLayers.Tokens == layer;
      m_fog.IsHitTestVisible = SurfaceLayers.Fog == layer;
    }

    private void ApplyViewport()
    {
      // Scrolling is applied on every change, but the scale and ScaleChanged only when the factor
      // really differs. Both axes are set together, so checking ScaleX is enough.
      m_scroller.ScrollToHorizontalOffset( m_viewport.Location.X );
      m_scroller.ScrollToVerticalOffset( m_viewport.Location.Y );
      if( m_scale.ScaleX == m_viewport.ScalingFactor ) return;
      m_scale.ScaleX = m_scale.ScaleY = m_viewport.ScalingFactor;
      ScaleChanged.FireEventWithObject( this, m_viewport.ScalingFactor );
    }

    #endregion

    #region Objects

    private IEnumerable<ISurfaceObject> SelectedObjects
    {
      // A copy of the selection, so callers can remove objects or change the selection while
      // iterating over it.
      get { return m_surface.Selection.SelectedItems.ToList(); }
    }

    private void AddElement( ISurfaceObject obj )
    {
      if( m_elements.ContainsKey( obj ) ) return;
      var element = SurfaceElementFactory.CreateElement( obj, m_uiThreadForm );
      // ObjectOf reads the object back from DataContext in the mouse handlers.
      element.DataContext = obj;
      element.ToolTip = obj.TooltipText;
      element.MouseLeftButtonDown += OnElementMouseDown;
      element.MouseRightButtonUp += OnElementRightClick;
      m_elements[obj] = element;
      m_objects.Children.Add( element );
      foreach( var command in obj.GetTypeSpecificCommands().OfType<SurfaceObjectCommand>() )
      {
        // HashSet.Add returns false for a command that is already bound. The binding reads the
        // selection when the command runs, not when the binding is made.
        if( m_boundCommands.Add( command ) ) m_objects.CommandBindings.Add( command.CreateBinding( () => SelectedObjects ) );
      }
      PlaceElement( obj );
    }

    private void PlaceElement( ISurfaceObject obj )
    {
      FrameworkElement element;
      if( !m_elements.TryGetValue( obj, out element ) ) return;
      Canvas.SetLeft( element, obj.Location.X );
      Canvas.SetTop( element, obj.Location.Y );
      // Location.Z becomes the element's ZIndex, so it sets stacking among the objects.
      System.Windows.Controls.Panel.SetZIndex( element, obj.Location.Z );
      element.Width = obj.Width;
      element.Height = obj.Height;
      // The rotation turns about the element's centre.
      element.RenderTransformOrigin = new System.Windows.Point( 0.5, 0.5 );
      element.RenderTransform = new RotateTransform( obj.Rotation );
      // Hidden, not Collapsed: the element keeps its place but neither draws nor takes input.
      element.Visibility = obj.IsVisible ? Visibility.Visible : Visibility.Hidden;
    }

    private void RemoveElement( ISurfaceObject obj )
    {
      FrameworkElement element;
      if( !m_elements.TryGetValue( obj, out element ) ) return;
      m_objects.Children.Remove( element );
      m_elements.Remove( obj );
    }

    private void ClearElements()
    {
      m_objects.Children.Clear();
      m_elements.Clear();
    }

    private static ISurfaceObject ObjectOf( object sender )
    {
      var element = sender as FrameworkElement;
      return null == element ? null : element.DataContext as ISurfaceObject;
    }

    /// <summary>
    /// A click selects the object (Ctrl adds or removes it), a double click activates it, and
    /// holding the button drags it.
    /// </summary>
    private void OnElementMouseDown( object sender, MouseButtonEventArgs e )
    {
      var obj = ObjectOf( sender );
      if( null == obj ) return;
      // Focusing the object canvas lets the Delete key reach OnObjectsKeyDown.
      m_objects.Focus();
      var position = e.GetPosition( m_objects );
      // A double click activates the object without changing the selection or starting a drag.
      if( 2 == e.ClickCount )
      {
        obj.Activate( this, new Point( (int) position.X, (int) position.Y ) );
        e.Handled = true;
        return;
      }
      // Without Ctrl, pressing on an object that is already selected keeps the current selection.
      if( Keyboard.Modifiers.HasFlag( System.Windows.Input.ModifierKeys.Control ) ) m_surface.Selection.ToggleItem( obj, true );
      else if( !obj.IsSelected ) m_surface.Selection.Set( obj, true );
      // Objects that cannot move, are locked or are pinned are selected but not lifted. Capture on
      // the object canvas sends move and release to its handlers even after the pointer leaves the
      // element.
      if( obj.CanMove && !obj.IsLocked && !obj.IsPinned )
      {
        m_dragged = obj;
        m_dragStart = position;
        obj.Lift();
        m_objects.CaptureMouse();
      }
      e.Handled = true;
    }

    private void OnObjectsMouseMove( object sender, MouseEventArgs e )
    {
      if( null == m_dragged ) return;
      FrameworkElement element;
      if( !m_elements.TryGetValue( m_dragged, out element ) ) return;
      var position = e.GetPosition( m_objects );
      // Only the element moves during a drag; the model keeps the object where it was lifted from.
      // For example, lifted from (100,80) with the press at (110,90) and the pointer at (130,95),
      // the element is shown at (120,85).
      Canvas.SetLeft( element, m_dragged.LiftedFrom.X + position.X - m_dragStart.X );
      Canvas.SetTop( element, m_dragged.LiftedFrom.Y + position.Y - m_dragStart.Y );
    }

    /// <summary>
    /// Puts the dragged object down where the pointer is, on the grid when it snaps.
    /// </summary>
    private void OnObjectsMouseUp( object sender, MouseButtonEventArgs e )
    {
      if( null == m_dragged ) return;
      var obj = m_dragged;
      // The drag ends before the move is committed, so any later move events are ignored.
      m_dragged = null;
      m_objects.ReleaseMouseCapture();
      var position = e.GetPosition( m_objects );
      int dx = (int) Math.Round( position.X - m_dragStart.X );
      int dy = (int) Math.Round( position.Y - m_dragStart.Y );
      // A release within half a pixel of the press counts as no move: the lift is cancelled and
      // the element goes back to the model's position.
      if( 0 == dx && 0 == dy )
      {
        obj.CancelMove();
        PlaceElement( obj );
        return;
      }
      if( obj.ShouldSnapToGrid() )
      {
        // The offset is recomputed from the snapped point. For example, lifted from (100,80) with
        // offset (23,-7), the target is (123,73); if SnapPoint returns (125,75), the object is put
        // down at offset (25,-5).
        var snapped = m_surface.Grid.SnapPoint( new Point( obj.LiftedFrom.X + dx, obj.LiftedFrom.Y + dy ), obj.Size );
        dx = snapped.X - obj.LiftedFrom.X;
        dy = snapped.Y - obj.LiftedFrom.Y;
      }
      obj.PutDownAtOffset( dx, dy );
      // Placing from the model moves the element from its drag position to where the object
      // actually ended up.
      PlaceElement( obj );
    }

    private void OnElementRightClick( object sender, MouseButtonEventArgs e )
    {
      var obj = ObjectOf( sender );
      if( null == obj ) return;
      // A right click on an unselected object selects only that object, so the menu's commands act
      // on it; right-clicking a selected object keeps the whole selection.
      if( !obj.IsSelected ) m_surface.Selection.Set( obj, true );
      // An object that declares its own menu items gets those; others get their commands'.
      var builder = new ContextMenuBuilder( SelectedObjects, m_objects );
      var menu = obj.ContextMenuRefs.Length > 0 ? builder.Build( obj.ContextMenuRefs ) : builder.Build();
      if( obj.HasEditor )
      {
        var position = e.GetPosition( m_objects );
        var edit = new System.Windows.Controls.MenuItem { Header = "Edit..." };
        // The click position is captured when the menu is built, so the editor opens where the
        // menu was requested.
        edit.Click += ( s, a ) => obj.Edit( this, new Point( (int) position.X, (int) position.Y ) );
        menu.Items.Add( edit );
      }
      // With no items, the menu is not shown and the event is left unhandled.
      if( menu.Items.Count == 0 ) return;
      menu.PlacementTarget = (UIElement) sender;
      menu.IsOpen = true;
      e.Handled = true;
    }

    private void OnObjectsKeyDown( object sender, KeyEventArgs e )
    {
      if( Key.Delete != e.Key ) return;
      // SelectedObjects is a copy, so removing objects here does not disturb the loop.
      foreach( var obj in SelectedObjects ) m_surface.Remove( obj );
      e.Handled = true;
    }

    /// <summary>
    /// A drop carrying a surface object adds it; otherwise the registered object types are asked
    /// to make one of the dropped data: of the data object itself (a die from the tray), else of
    /// one of its values (a dice roll, a character's reference).
    /// </summary>
    private void OnDrop( object sender, DragEventArgs e )
    {
      // Relative to m_layers, the position is in its own unscaled coordinates, so it is a canvas
      // pixel at any zoom.
      var position = e.GetPosition( m_layers );
      var values = e.Data.GetFormats().Select( f => e.Data.GetData( f ) ).ToList();
      // The attempts run in order: a surface object among the data's values, then one made from
      // the data object, then one made from any single value. The first non-null result wins.
      var obj = values.OfType<ISurfaceObject>().FirstOrDefault()
                ?? SurfaceObjectRegistry.CreateSurfaceObject( e.Data )
                ?? values.Select( SurfaceObjectRegistry.CreateSurfaceObject ).FirstOrDefault( o => null != o );
      if( null == obj ) return;
      // An object that is already on a surface is copied, so dropping it here leaves the original
      // where it was.
      if( null != obj.Surface ) obj = obj.Copy();
      // CalcDropPoint lets the object adjust the point it is placed at before it is added to the
      // model.
      var drop = obj.CalcDropPoint( new Point( (int) position.X, (int) position.Y ) );
      m_surface.Add( obj, new Point( drop.X, drop.Y ) );
      e.Effects = DragDropEffects.Copy;
      e.Handled = true;
    }

    #endregion

    #region Tool strip

    private ToolStripButton AddButton( string text, Image image, Action onClick )
    {
      // A button without an image shows only its text.
      var button = new ToolStripButton( text, image, ( s, e ) => onClick() ) { DisplayStyle = null == image ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText };
      m_toolStrip.Items.Add( button );
      return button;
    }

    private void UseInkTool( SurfaceToolEnum tool )
    {
      // The layer is switched first; the tool change then reaches the ink control through the
      // DrawingToolsState events that the ink host listens to.
      m_viewModel.ActiveLayer = SurfaceLayers.Ink;
      m_inkHost.DrawingToolsState.ToolInUse = tool;
    }

    private void UseFogTool( SurfaceToolEnum tool )
    {
      m_viewModel.ActiveLayer = SurfaceLayers.Fog;
      m_viewModel.FogOfWarViewModel.SetSurfaceTool( tool );
    }

    private void BuildToolStrip()
    {
      var fog = m_viewModel.FogOfWarViewModel;
      AddButton( ProductResources.str_TokensLayer_TipTitle, ProductResources.img_pawn_16, () => m_viewModel.ActiveLayer = SurfaceLayers.Tokens );
      m_toolStrip.Items.Add( new ToolStripSeparator() );
      AddButton( "Pen", null, () => UseInkTool( SurfaceToolEnum.Pen ) );
      AddButton( "Brush", null, () => UseInkTool( SurfaceToolEnum.Brush ) );
      AddButton( "Erase", null, () => UseInkTool( SurfaceToolEnum.EraseByStroke ) );
      AddButton( "Select Ink", null, () => UseInkTool( SurfaceToolEnum.Select ) );
      m_toolStrip.Items.Add( new ToolStripSeparator() );
      // Every view gets the fog switch. The zone tools, fog display modes and background picker
      // appear only when the surface can be controlled and the view is not player-only.
      AddButton( ProductResources.str_FogEnabled, ProductResources.img_FogEnabled_32, () => fog.UserChangedIsFogEnabled( !fog.IsFogEnabled ) );
      if( m_viewModel.CanControlSurface && !m_viewModel.IsPlayerOnly )
      {
        AddButton( ProductResources.str_SurfaceTool_Select, null, () => UseFogTool( SurfaceToolEnum.Select ) );
        AddButton( ProductResources.str_SurfaceTool_DrawRectangleZone, ProductResources.img_DrawRectangleZone_32, () => UseFogTool( SurfaceToolEnum.DrawZoneRectangle ) );
        AddButton( ProductResources.str_SurfaceTool_DrawPolygonZone, ProductResources.img_DrawPolygonZone_32, () => UseFogTool( SurfaceToolEnum.DrawZonePolygon ) );
        AddButton( ProductResources.str_FogOfWar_ShowZoneBorders, null, () => fog.ShowZoneBorders = !fog.ShowZoneBorders );
        AddButton( ProductResources.str_FogVisibility_GM_TipTitle, null, () => fog.FogDisplay = FogDisplayEnum.GM );
        AddButton( ProductResources.str_FogVisibility_Player_TipTitle, null, () => fog.FogDisplay = FogDisplayEnum.Player );
        AddButton( ProductResources.str_FogVisibility_Hide_TipTitle, null, () => fog.FogDisplay = FogDisplayEnum.None );
        m_toolStrip.Items.Add( new ToolStripSeparator() );
        AddButton( "Background...", null, () => m_viewModel.SetBackgroundImage( m_uiThreadForm ) );
      }
      AddButton( "Grid", null, () => m_viewModel.ShowGrid = !m_viewModel.ShowGrid );
      AddButton( "+", null, m_viewModel.ZoomIn );
      AddButton( "-", null, m_viewModel.ZoomOut );
    }

    #endregion

    #region ISurfaceView, ISurfaceView2

    public string SurfaceName
    {
      get { return m_surface.Name; }
    }

    public string SurfaceId
    {
      get { return m_surface.Id; }
    }

    public IViewport Viewport
    {
      get { return m_viewport; }
    }

    public ISurface Surface
    {
      get { return m_surface; }
    }

    public void InvalidateCanvas()
    {
      m_layers.InvalidateVisual();
    }

    public T FindControl<T>( string name ) where T : class
    {
      // Searches all nested controls. Returns null if nothing has that name or if the first match
      // is not a T.
      return Controls.Find( name, true ).FirstOrDefault() as T;
    }

    public void AddControl( Control ctrl )
    {
      Controls.Add( ctrl );
      // Brought to the front so it is drawn above the ElementHost that fills the control.
      ctrl.BringToFront();
    }

    /// <summary>
    /// Starts a drag of the object with its drag data, so it can be dropped on another surface or
    /// control.
    /// </summary>
    public void DragFrom( ISurfaceObject surfaceObj, Image dragCursorImage )
    {
      var data = new System.Windows.Forms.DataObject();
      // Each drag-data entry is stored under its own format key, so a drop target can read
      // whichever format it knows.
      foreach( var pair in surfaceObj.GetDragData() ) data.SetData( pair.Key, pair.Value );
      DoDragDrop( data, System.Windows.Forms.DragDropEffects.Copy | System.Windows.Forms.DragDropEffects.Move );
    }

    public void ShowToolTip( MouseToolEventArgs mouseArgs, string text )
    {
      m_toolTip.Show( text, this, mouseArgs.MouseLocationDenormalizedInClient );
    }

    public bool AllowDragObjectsOffSurface { get; set; }

    public IInkCanvasHost BackgroundInkCanvasHost
    {
      get { return m_inkHost; }
    }

    IWin32Window ISurfaceView.ParentForm
    {
      get { return ParentForm; }
    }

    IWin32Window ISurfaceView2.ParentForm
    {
      get { return ParentForm; }
    }

    /// <summary>
    /// Sends whatever the user has drawn since the last report.
    /// </summary>
    public void PushMyDrawing()
    {
      // Passing true also reports the strokes moved or resized since the last report, found by
      // comparing their bounds.
      m_inkHost.ReportChanges( true );
    }

    public void SetCursor( System.Windows.Input.Cursor cursor )
    {
      m_layers.Cursor = cursor;
    }

    public System.Windows.Point ScrollOffset
    {
      get { return m_viewModel.ScrollOffset; }
      // Only the view model's value is set here; the scroller is not moved.
      set { m_viewModel.ScrollOffset = value; }
    }

    public System.Windows.Size VisibleSize
    {
      get { return new System.Windows.Size( m_scroller.ViewportWidth, m_scroller.ViewportHeight ); }
    }

    public void SetScale( double scale )
    {
      // The WPF scale and ScaleChanged are updated by ApplyViewport, which runs on the viewport's
      // Changed event.
      m_viewport.ScalingFactor = scale;
    }

    public double GetScale()
    {
      return m_viewport.ScalingFactor;
    }

    #endregion

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        // The tooltip and the ElementHost holding the WPF layers are disposed together with the
        // control.
        m_toolTip.Dispose();
        m_host.Dispose();
      }
      base.Dispose( disposing );
    }
  }
}
