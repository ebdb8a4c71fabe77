/*
 * Presents a surface's fog layer to one view: settings read and write straight through to the
 * FogOfWarLayer and raise PropertyChanged, while the fog display choice, the fog-layer-active flag
 * and the current tool stay in this object. A list of zone view models mirrors the layer's zones.
 * It is rebuilt whenever the layer raises Invalidated, on the thread that built this object. User
 * actions change the layer first, then the list, then raise ZoneAdded or ZoneRemoved. The object
 * must be constructed on the view's thread, because that thread's dispatcher is captured.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.UI;
using Nortenia.Commons.Wpf.Controls;
using Nortenia.Commons.Wpf.Shapes;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.Surface.Model;

namespace Nortenia.Surface.View
{
  /// <summary>
  /// View model of a surface's fog-of-war layer, for the fog canvas layer of one view. The fog
  /// settings and zones live in the surface's FogOfWarLayer; which fog is drawn (game master's,
  /// player's or none) and the current tool belong to the view.
  /// </summary>
  public class FogOfWarViewModel : IFogOfWarViewModel
  {
    private readonly FogOfWarLayer m_layer;
    private readonly string m_surfaceId;
    /// <summary>
    /// Dispatcher of the constructing thread; layer invalidations are marshalled onto it.
    /// </summary>
    private readonly Dispatcher m_dispatcher;
    /// <summary>
    /// Mirrors m_layer.Zones; changed only by LoadZones and the User… methods.
    /// </summary>
    private readonly List<ZoneViewModel> m_zones = new List<ZoneViewModel>();
    private FogDisplayEnum m_fogDisplay;
    private bool m_isFogLayerActive;
    /// <summary>
    /// Starts as the None tool, created without an owner, unlike those made by SetSurfaceTool.
    /// </summary>
    private ISurfaceTool m_currentTool = SurfaceTools.Create( SurfaceToolEnum.None, null );

    public event PropertyChangedEventHandler PropertyChanged;
    public event EventHandler Invalidated;
    public event EventHandler<ObjectEventArgs<string>> ZoneRemoved;
    public event EventHandler<ObjectEventArgs<IZoneViewModel>> ZoneAdded;

    public FogOfWarViewModel( FogOfWarLayer layer, string surfaceId, FogDisplayEnum fogDisplay )
    {
      m_layer = layer;
      m_surfaceId = surfaceId;
      m_fogDisplay = fogDisplay;
      m_dispatcher = Dispatcher.CurrentDispatcher;
      LoadZones();
      m_layer.Invalidated += OnLayerInvalidated;
    }

    private void LoadZones()
    {
      m_zones.Clear();
      foreach( var zone in m_layer.Zones )
      {
        m_zones.Add( new ZoneViewModel( zone, this ) );
      }
    }

    /// <summary>
    /// The layer was replaced as a whole (e.g. by another participant's version): rebuild the
    /// zones on the view's thread and tell the canvas layer to redraw.
    /// </summary>
    private void OnLayerInvalidated( object sender, EventArgs e )
    {
      // A call from another thread reposts itself asynchronously and returns, so the rebuild
      // happens later on the dispatcher thread.
      if( !m_dispatcher.CheckAccess() )
      {
        m_dispatcher.BeginInvoke( new Action( () => OnLayerInvalidated( sender, e ) ) );
        return;
      }
      LoadZones();
      Invalidated.FireEvent( this, EventArgs.Empty );
      // Names every layer-backed setting plus IsFogShown, since the whole layer may have changed;
      // FogDisplay and IsFogLayerActive belong to the view and are left out.
      FirePropertyChanged( "IsFogEnabled", "IsFogShown", "ShowZoneBorders", "ZoneBorderThickness", "ZoneBorderColor" );
    }

    private void FirePropertyChanged( params string[] names )
    {
      var handler = PropertyChanged;
      if( null == handler ) return;
      foreach( var name in names ) handler( this, new PropertyChangedEventArgs( name ) );
    }

    #region Settings

    public int ZoneBorderThickness
    {
      get { return m_layer.ZoneBorderThickness; }
      set
      {
        if( m_layer.ZoneBorderThickness == value ) return;
        m_layer.ZoneBorderThickness = value;
        FirePropertyChanged( "ZoneBorderThickness" );
      }
    }

    public Color ZoneBorderColor
    {
      get { return ColorUtility.ToWPF( m_layer.ZoneBorderColor ); }
      set
      {
        // Compares in WPF form, converting the layer colour on each read.
        if( ZoneBorderColor == value ) return;
        m_layer.ZoneBorderColor = ColorUtility.ToWinForms( value );
        FirePropertyChanged( "ZoneBorderColor" );
      }
    }

    public bool ShowZoneBorders
    {
      get { return m_layer.ShowZoneBorders; }
      set
      {
        if( m_layer.ShowZoneBorders == value ) return;
        m_layer.ShowZoneBorders = value;
        FirePropertyChanged( "ShowZoneBorders" );
      }
    }

    public FogDisplayEnum FogDisplay
    {
      get { return m_fogDisplay; }
      set
      {
        if( m_fogDisplay == value ) return;
        m_fogDisplay = value;
        // IsFogShown depends on FogDisplay: fog enabled with display None still gives false.
        FirePropertyChanged( "FogDisplay", "IsFogShown" );
      }
    }

    public bool IsFogShown
    {
      get { return IsFogEnabled && FogDisplayEnum.None != m_fogDisplay; }
    }

    public bool IsFogLayerActive
    {
      get { return m_isFogLayerActive; }
      set
      {
        if( m_isFogLayerActive == value ) return;
        m_isFogLayerActive = value;
        FirePropertyChanged( "IsFogLayerActive" );
      }
    }

    public bool IsFogEnabled
    {
      get { return m_layer.IsFogEnabled; }
      set
      {
        if( m_layer.IsFogEnabled == value ) return;
        m_layer.IsFogEnabled = value;
        FirePropertyChanged( "IsFogEnabled", "IsFogShown" );
      }
    }

    public string SurfaceId
    {
      get { return m_surfaceId; }
    }

    #endregion

    #region Zones

    public IEnumerable<IZoneViewModel> Zones
    {
      // A copy, so callers are not affected when LoadZones rebuilds the list.
      get { return m_zones.ToArray(); }
    }

    private static ZoneViewModel ZoneOf( FrameworkElement element )
    {
      // Null elements and elements bound to anything but a zone give null, which the callers
      // filter out.
      return null == element ? null : element.DataContext as ZoneViewModel;
    }

    public void UserChangedIsFogEnabled( bool isFogEnabled )
    {
      IsFogEnabled = isFogEnabled;
    }

    public void UserChangedZoneBounds( string zoneId, Rect bounds )
    {
      // An unknown zone id is ignored; the new bounds go onto the shape before StoreBounds is
      // called.
      var zone = m_zones.FirstOrDefault( z => z.ZoneId == zoneId );
      if( null == zone ) return;
      zone.Shape.Bounds = bounds;
      zone.StoreBounds();
    }

    public void UserSetZoneIsRevealed( bool isRevealed, params FrameworkElement[] elements )
    {
      foreach( var zone in elements.Select( ZoneOf ).Where( z => null != z ).Distinct() )
      {
        zone.IsRevealed = isRevealed;
      }
    }

    /// <summary>
    /// Toggles the zones of the elements; with actOnOverlappingRegions, also every other zone that
    /// overlaps one of them.
    /// </summary>
    public void UserToggledZoneIsRevealed( List<FrameworkElement> elements, bool actOnOverlappingRegions )
    {
      // Distinct ensures a zone hit through several elements is toggled once; toggling it twice
      // would leave it unchanged.
      var targets = elements.Select( ZoneOf ).Where( z => null != z ).Distinct().ToList();
      if( actOnOverlappingRegions )
      {
        // One level only: if B overlaps target A and C overlaps only B, B is toggled but C is not.
        targets.AddRange( m_zones.Where( z => !targets.Contains( z ) && targets.Any( t => t.Bounds.IntersectsWith( z.Bounds ) ) ).ToList() );
      }
      foreach( var zone in targets )
      {
        zone.ToggleState();
      }
    }

    public void UserToggledZoneIsRevealed( FrameworkElement element )
    {
      var zone = ZoneOf( element );
      if( null != zone ) zone.ToggleState();
    }

    public void UserAddedZonePolygon( EditablePolygon polygon )
    {
      var points = polygon.Points.Select( p => new System.Drawing.PointF( (float) p.X, (float) p.Y ) ).ToArray();
      // Each new zone gets a fresh GUID string as its id and takes the polygon's bounds as float
      // values.
      AddZone( new FogZone( Guid.NewGuid().ToString(), FogZone.PolygonShape, ToRectangleF( polygon.Bounds ), points, false ) );
    }

    public void UserAddedRectangularZone( EditableRectangle rect )
    {
      AddZone( new FogZone( Guid.NewGuid().ToString(), FogZone.RectangleShape, ToRectangleF( rect.Bounds ), null, false ) );
    }

    private void AddZone( FogZone zone )
    {
      // The layer is updated before the view list and the event, so handlers of ZoneAdded already
      // find the zone in the layer.
      m_layer.AddZone( zone );
      var viewModel = new ZoneViewModel( zone, this );
      m_zones.Add( viewModel );
      ZoneAdded.FireEventWithObject( this, (IZoneViewModel) viewModel );
    }

    public void UserRemovedZone( IZoneViewModel zoneViewModel )
    {
      if( null == zoneViewModel ) return;
      m_layer.RemoveZone( zoneViewModel.ZoneId );
      m_zones.RemoveAll( z => z.ZoneId == zoneViewModel.ZoneId );
      // Raised even when no zone had that id.
      ZoneRemoved.FireEventWithObject( this, zoneViewModel.ZoneId );
    }

    internal static System.Drawing.RectangleF ToRectangleF( Rect rect )
    {
      return new System.Drawing.RectangleF( (float) rect.X, (float) rect.Y, (float) rect.Width, (float) rect.Height );
    }

    #endregion

    #region Tools

    public ISurfaceTool CurrentSurfaceTool
    {
      get { return m_currentTool; }
    }

    public bool CurrentSurfaceToolIs<T>()
    {
      return m_currentTool is T;
    }

    public void StartToolUse( IInputElementContainer canvas )
    {
      m_currentTool.StartToolUse( canvas );
    }

    public bool IsCurrentSurfaceToolSelection
    {
      get { return SurfaceToolEnum.Select == m_currentTool.ToolType; }
    }

    /// <summary>
    /// Ends the current tool and makes the new one current; the canvas layer then starts it.
    /// </summary>
    public void SetSurfaceTool( SurfaceToolEnum value )
    {
      // Choosing the current tool type keeps the existing tool; otherwise the old one is ended
      // before its replacement is created, and the new one is not started here.
      if( value == m_currentTool.ToolType ) return;
      m_currentTool.EndToolUse();
      m_currentTool = SurfaceTools.Create( value, this );
      FirePropertyChanged( "CurrentSurfaceTool" );
    }

    #endregion
  }
}
