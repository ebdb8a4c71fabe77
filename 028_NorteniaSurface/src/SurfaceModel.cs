/*
 * Keeps the objects on a play surface and turns their changes, and changes to the surface's own
 * settings, into surface events. Objects sit in a list guarded by a lock, and every read works on
 * a copied array, so callers can enumerate while objects are added or removed. Every event passes
 * through one gate that drops it while SuspendEvents calls are still unmatched. The background and
 * the ink are held in their stored forms and turned into live objects only when first read.
 * UpdateTypeSpecificState merges another version of the surface with events suspended, then
 * signals Invalidated and Updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Geometry;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.UI;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Ink;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.Surface.Model;

namespace Nortenia.Surface
{
  /// <summary>
  /// A play surface as a domain object: its objects (with selection and z-order), background,
  /// grid, layout, background ink and fog-of-war layer, and the events for each kind of change.
  /// The background image and the ink are held in their stored forms as well, so that a surface
  /// can be loaded, changed and saved without creating any WPF object.
  /// </summary>
  public abstract class SurfaceModel : BaseDomainObject, ISurface
  {
    /// <summary>
    /// Tolerance passed to both ContainsPoint and OnEdgeOrVertex in ObjectAt, in the same units as
    /// the hit point.
    /// </summary>
    private const int EdgeTolerance = 3;
    /// <summary>
    /// Lower bound for each side of CanvasSizeInPixels: a Size of 1500x2500 gives a canvas of
    /// 2000x2500.
    /// </summary>
    private const int DefaultCanvasSize = 2000;

    private readonly SurfaceTypeEnum m_surfaceType;
    /// <summary>
    /// Guards only m_objects; the selection, grid and layout are used without it.
    /// </summary>
    private readonly object m_objectsLock = new object();
    private readonly List<ISurfaceObject> m_objects = new List<ISurfaceObject>();
    /// <summary>
    /// Cleared by Clear, and by Remove when it holds the removed object.
    /// </summary>
    private readonly Selection<ISurfaceObject> m_selection = new Selection<ISurfaceObject>();
    private readonly SurfaceGrid m_grid = new SurfaceGrid();
    private readonly FogOfWarLayer m_fogOfWarLayer = new FogOfWarLayer();
    /// <summary>
    /// Number of SuspendEvents calls not yet matched by ResumeEvents; any value above zero silences
    /// every surface event and every forwarded object event.
    /// </summary>
    private int m_suspendDepth;
    private SnapToGridEnum m_snapToGrid = SnapToGridEnum.ByObject;
    /// <summary>
    /// Used by Add(obj, Size) to choose a placement; the Layout setter swaps null for a new
    /// FlowLayout, so this is never null.
    /// </summary>
    private ILayout m_layout = new FlowLayout();

    private Content<Image> m_backgroundImage;
    private BackgroundImageLayoutEnum m_backgroundImageLayout;
    /// <summary>
    /// Paired with m_backgroundImage by SetBackground; when null it is rebuilt from the image on
    /// the next read of Background.
    /// </summary>
    private ISurfaceBackground m_background;

    /// <summary>
    /// The parsed ink, or null until BackgroundDrawing parses m_backgroundDrawingText; each setter
    /// of the pair nulls the other field.
    /// </summary>
    private IInkDrawing m_backgroundDrawing;
    private string m_backgroundDrawingText;

    protected SurfaceModel( string id, string name, CyvoBexObjectTypeEnum logicalType, SurfaceTypeEnum surfaceType, Identity<string> owner )
      : base( id, name, logicalType, owner )
    {
      m_surfaceType = surfaceType;
      // Grid edits are forwarded with the broadcast flag set, as SnapToGrid changes are.
      m_grid.GridChanged += ( s, e ) => Fire( GridChanged, true );
      m_fogOfWarLayer.AttachTo( this );
    }

    public SurfaceTypeEnum SurfaceType
    {
      get { return m_surfaceType; }
    }

    #region Events

    public event SurfaceObjectEventHandler ObjectAdded;
    public event SurfaceObjectEventHandler ObjectRemoved;
    public event SurfaceObjectMovedEventHandler ObjectMoved;
    public event SurfaceObjectEventHandler ObjectRotationChanged;
    public event SurfaceObjectEventHandler SideShownChanged;
    public event SurfaceObjectEventHandler ObjectVisiblityChanged;
    public event SurfaceObjectEventHandler ObjectResized;
    public event SurfaceObjectEventHandler ObjectChanged;
    public event SurfaceObjectEventHandler ObjectUpdated;
    public event SurfaceObjectEventHandler ObjectInvalidated;
    public event SurfaceEventHandler ObjectsCleared;
    public event SurfaceEventHandler BackgroundChanged;
    public event SurfaceEventHandler BackgroundDrawingReplaced;
    public event SurfaceEventHandler BackgroundDrawingUpdated;
    public event SurfaceEventHandler GridChanged;
    public event EventHandler<ObjectEventArgs<string>> ChangedSurfaceObjectProperty;
    public event SurfaceEventHandler Invalidated;
    public event SurfaceEventHandler LayoutChanged;
    public event SurfaceEventHandler BoundsChanged;
    public event SurfaceEventHandler Updated;
    public event EventHandler<ObjectEventArgs<IEnumerable<IDrawingAction>>> DrawingUpdated;

    /// <summary>
    /// Calls nest; each one needs its own ResumeEvents before events flow again.
    /// </summary>
    public void SuspendEvents()
    {
      m_suspendDepth++;
    }

    /// <summary>
    /// Ends one SuspendEvents; when the last one ends, Invalidated tells listeners to catch up.
    /// </summary>
    public void ResumeEvents()
    {
      // An unmatched ResumeEvents is ignored, so the depth never goes below zero.
      if( m_suspendDepth == 0 ) return;
      m_suspendDepth--;
      // Events skipped while suspended are not replayed; this one Invalidated, not broadcast, is
      // all listeners get.
      if( m_suspendDepth == 0 ) Fire( Invalidated, false );
    }

    public bool AreEventsSuspended
    {
      get { return m_suspendDepth > 0; }
    }

    /// <summary>
    /// Events raised while suspended are dropped, not queued.
    /// </summary>
    private void Fire( SurfaceEventHandler handler, bool broadcast )
    {
      if( AreEventsSuspended || null == handler ) return;
      handler( this, new SurfaceEventArgs( this, broadcast ) );
    }

    private void Fire( SurfaceObjectEventHandler handler, object sender, SurfaceObjectEventArgs args )
    {
      if( AreEventsSuspended || null == handler ) return;
      handler( sender, args );
    }

    public void FireSurfaceUpdated()
    {
      Fire( Updated, true );
    }

    #endregion

    #region Objects

    public ISelection<ISurfaceObject> Selection
    {
      get { return m_selection; }
    }

    public IEnumerable<ISurfaceObject> Objects
    {
      get
      {
        // Copies under the lock and returns the copy, so the lock is never held while callers
        // iterate.
        lock( m_objectsLock ) return m_objects.ToArray();
      }
    }

    public int ObjectCount
    {
      get
      {
        lock( m_objectsLock ) return m_objects.Count;
      }
    }

    public IEnumerable<T> GetObjects<T>() where T : class, ISurfaceObject
    {
      return Objects.OfType<T>();
    }

    public ISurfaceObject FindObjectById( string surfaceObjectId )
    {
      // Returns null when no object has the id; if two share one, the one added first wins.
      return Objects.FirstOrDefault( o => o.Id == surfaceObjectId );
    }

    /// <summary>
    /// Places the object at the point, above everything already on the surface.
    /// </summary>
    public void Add( ISurfaceObject obj, Point location )
    {
      var objects = Objects.ToList();
      // With objects at z 0, 3 and 1 the new object gets z 4; on an empty surface it gets z 0.
      int z = objects.Count == 0 ? 0 : objects.Max( o => o.Location.Z ) + 1;
      Add( obj, new Point3D( location.X, location.Y, z ) );
    }

    public void Add( ISurfaceObject obj, Point3D location )
    {
      // The object gets its surface and location before it becomes visible in Objects or to
      // listeners.
      obj.InitSurfaceLocation( this, location );
      lock( m_objectsLock )
      {
        // There is no duplicate check: adding the same object twice lists it twice and subscribes
        // its handlers twice.
        m_objects.Add( obj );
      }
      Subscribe( obj );
      Fire( ObjectAdded, this, new SurfaceObjectEventArgs( obj, true ) );
    }

    /// <summary>
    /// Gives the object the size and lets the layout choose where it goes.
    /// </summary>
    public void Add( ISurfaceObject obj, Size size )
    {
      // The size is set before the layout is asked, and the layout is offered the whole canvas
      // from the origin, at least 2000x2000.
      obj.ChangeSizeNoBroadcast( size );
      var placement = m_layout.GetPlacement( size, new Rectangle( Point.Empty, CanvasSizeInPixels ) );
      m_layout.UpdateLastPlacement( placement, size );
      // Goes through the Point overload, so the object is also stacked above everything else.
      Add( obj, placement );
    }

    public void Remove( ISurfaceObject obj )
    {
      bool removed;
      lock( m_objectsLock )
      {
        removed = m_objects.Remove( obj );
      }
      // Objects not on the surface are ignored, with no unsubscribe and no event.
      if( !removed ) return;
      Unsubscribe( obj );
      if( m_selection.Contains( obj ) )
      {
        // When the removed object is selected, the selection is set to null, not merely stripped
        // of this object.
        m_selection.Set( null, false );
      }
      Fire( ObjectRemoved, this, new SurfaceObjectEventArgs( obj, true ) );
    }

    public void Remove( string objId )
    {
      var obj = FindObjectById( objId );
      if( null != obj ) Remove( obj );
    }

    public void Clear()
    {
      // Unsubscribes each object from a snapshot; listeners get one ObjectsCleared, not an
      // ObjectRemoved per object.
      foreach( var obj in Objects )
      {
        Unsubscribe( obj );
      }
      lock( m_objectsLock )
      {
        m_objects.Clear();
      }
      m_selection.Clear();
      Fire( ObjectsCleared, true );
    }

    /// <summary>
    /// Must stay in step with Unsubscribe; RepresentedObjectChanged and ImageChanged both surface
    /// as ObjectChanged.
    /// </summary>
    private void Subscribe( ISurfaceObject obj )
    {
      obj.Moved += OnObjectMoved;
      obj.Rotated += OnObjectRotated;
      obj.SideShownIndexChanged += OnObjectSideShown;
      obj.VisibilityChanged += OnObjectVisibility;
      obj.Resized += OnObjectResized;
      obj.RepresentedObjectChanged += OnObjectChanged;
      obj.ImageChanged += OnObjectChanged;
      obj.Invalidated += OnObjectInvalidated;
      obj.PropertyChanged += OnObjectPropertyChanged;
    }

    private void Unsubscribe( ISurfaceObject obj )
    {
      obj.Moved -= OnObjectMoved;
      obj.Rotated -= OnObjectRotated;
      obj.SideShownIndexChanged -= OnObjectSideShown;
      obj.VisibilityChanged -= OnObjectVisibility;
      obj.Resized -= OnObjectResized;
      obj.RepresentedObjectChanged -= OnObjectChanged;
      obj.ImageChanged -= OnObjectChanged;
      obj.Invalidated -= OnObjectInvalidated;
      obj.PropertyChanged -= OnObjectPropertyChanged;
    }

    /// <summary>
    /// Moved has its own argument type, so it bypasses Fire but applies the same suspend check.
    /// </summary>
    private void OnObjectMoved( object sender, SurfaceObjectMovedEventArgs args )
    {
      if( AreEventsSuspended ) return;
      var handler = ObjectMoved;
      if( null != handler ) handler( sender, args );
    }

    private void OnObjectRotated( object sender, SurfaceObjectEventArgs args )
    {
      Fire( ObjectRotationChanged, sender, args );
    }

    private void OnObjectSideShown( object sender, SurfaceObjectEventArgs args )
    {
      Fire( SideShownChanged, sender, args );
    }

    private void OnObjectVisibility( object sender, SurfaceObjectEventArgs args )
    {
      Fire( ObjectVisiblityChanged, sender, args );
    }

    private void OnObjectResized( object sender, SurfaceObjectEventArgs args )
    {
      Fire( ObjectResized, sender, args );
    }

    private void OnObjectChanged( object sender, SurfaceObjectEventArgs args )
    {
      Fire( ObjectChanged, sender, args );
    }

    private void OnObjectInvalidated( object sender, SurfaceObjectEventArgs args )
    {
      Fire( ObjectInvalidated, sender, args );
    }

    private void OnObjectPropertyChanged( object sender, PropertyChangedEventArgs args )
    {
      if( AreEventsSuspended ) return;
      // Forwards only the property name, with the object as sender.
      ChangedSurfaceObjectProperty.FireEventWithObject( sender, args.PropertyName );
    }

    /// <summary>
    /// Takes the incoming version of an object already on the surface.
    /// </summary>
    private void UpdateObject( ISurfaceObject existing, ISurfaceObject updated )
    {
      // The instance already on the surface is kept, so its subscriptions and selection stay
      // valid; the event is not broadcast.
      existing.Update( updated );
      Fire( ObjectUpdated, this, new SurfaceObjectEventArgs( existing, false ) );
    }

    #endregion

    #region Hit testing

    /// <summary>
    /// The topmost visible object under the point, with the edge that was hit (if any) and the
    /// objects stacked beneath it; null when nothing is there.
    /// </summary>
    public SurfaceObjectHit ObjectAt( Point location )
    {
      // Hidden objects are skipped. With visible objects at z 2 and 5 under the point, the z 5
      // object is the hit and the z 2 object is listed beneath it as an inner hit.
      var hits = Objects.Where( o => o.IsVisible && o.ContainsPoint( location, EdgeTolerance ) )
                        .OrderByDescending( o => o.Location.Z ).ToList();
      if( hits.Count == 0 ) return null;
      var top = hits[0];
      var beneath = hits.Skip( 1 ).Select( o => new SurfaceObjectHit( o, HitType.Inner ) ).ToList();
      // Edges and vertices are tested only on the topmost object.
      var edge = top.OnEdgeOrVertex( location, EdgeTolerance );
      return null != edge ? new SurfaceObjectHit( top, edge, beneath ) : new SurfaceObjectHit( top, HitType.Inner, beneath );
    }

    public ISurfaceObject[] ObjectsIn( Rectangle rectangle )
    {
      // Only objects lying wholly inside the rectangle count, hidden ones included; GetObjectStack
      // below takes any overlap, topmost first.
      return Objects.Where( o => rectangle.Contains( o.Bounds ) ).ToArray();
    }

    public ISurfaceObject[] GetObjectStack( Rectangle bounds )
    {
      return Objects.Where( o => bounds.IntersectsWith( o.Bounds ) ).OrderByDescending( o => o.Location.Z ).ToArray();
    }

    public void ClearSelection()
    {
      m_selection.Clear();
    }

    #endregion

    #region Background, grid, layout, size

    public SnapToGridEnum SnapToGrid
    {
      get { return m_snapToGrid; }
      set
      {
        // Setting the same value raises no GridChanged.
        if( m_snapToGrid == value ) return;
        m_snapToGrid = value;
        Fire( GridChanged, true );
      }
    }

    /// <summary>
    /// The image shown behind the surface, in the form it is stored and shared.
    /// </summary>
    public Content<Image> BackgroundImage
    {
      get { return m_backgroundImage; }
    }

    public BackgroundImageLayoutEnum BackgroundImageLayout
    {
      get { return m_backgroundImageLayout; }
    }

    /// <summary>
    /// Replaces the background image (null removes it). The ISurfaceBackground that draws it is
    /// made when Background is next read.
    /// </summary>
    public void SetBackgroundImage( Content<Image> image, BackgroundImageLayoutEnum layout )
    {
      SetBackground( image, layout, null );
    }

    private void SetBackground( Content<Image> image, BackgroundImageLayoutEnum layout, ISurfaceBackground background )
    {
      // The old background is unhooked before it is replaced, so it no longer raises
      // BackgroundChanged on this surface.
      if( null != m_background ) m_background.BackgroundChanged -= OnBackgroundChanged;
      m_backgroundImage = image;
      m_backgroundImageLayout = layout;
      m_background = background;
      if( null != m_background ) m_background.BackgroundChanged += OnBackgroundChanged;
      Fire( BackgroundChanged, true );
      // Size depends on the image, so bounds listeners are told as well, without broadcast.
      Fire( BoundsChanged, false );
    }

    private void OnBackgroundChanged( object sender, EventArgs e )
    {
      // Changes made inside the background object are forwarded without broadcast.
      Fire( BackgroundChanged, false );
    }

    public ISurfaceBackground Background
    {
      get
      {
        // Built only when there is an image but no background object; with no image this returns
        // null unless one was set.
        if( null == m_background && null != m_backgroundImage )
        {
          m_background = CreateBackground();
          m_background.BackgroundChanged += OnBackgroundChanged;
        }
        return m_background;
      }
      set
      {
        // Null clears the image and resets the layout to Unspecified.
        if( null == value ) SetBackground( null, BackgroundImageLayoutEnum.Unspecified, null );
        else SetBackground( value.ImageContent, value.BackgroundImageLayout, value );
      }
    }

    private ISurfaceBackground CreateBackground()
    {
      return new SurfaceBackground( m_backgroundImage, m_backgroundImageLayout );
    }

    public ISurfaceBackground UltimateBackground
    {
      get { return Background; }
    }

    public bool HasBackground
    {
      // Checks only the content wrapper, while Size also needs its Value, so this can be true
      // while Size falls back to the objects.
      get { return null != m_backgroundImage; }
    }

    public ILayout Layout
    {
      get { return m_layout; }
      set
      {
        // Fires LayoutChanged even when the same layout is set again.
        m_layout = value ?? new FlowLayout();
        Fire( LayoutChanged, true );
      }
    }

    public ISurfaceGrid Grid
    {
      get { return m_grid; }
    }

    /// <summary>
    /// The background image's size, or the extent of the objects when there is no image.
    /// </summary>
    public Size Size
    {
      get
      {
        if( null != m_backgroundImage && null != m_backgroundImage.Value )
        {
          return m_backgroundImage.Value.Size;
        }
        var objects = Objects.ToList();
        if( objects.Count == 0 ) return Size.Empty;
        // Measured from the origin: objects whose Right values are 300 and 800 and whose Bottom
        // values are 500 and 200 give 800x500.
        return new Size( objects.Max( o => o.Right ), objects.Max( o => o.Bottom ) );
      }
    }

    public Size CanvasSizeInPixels
    {
      get
      {
        var size = Size;
        return new Size( Math.Max( size.Width, DefaultCanvasSize ), Math.Max( size.Height, DefaultCanvasSize ) );
      }
    }

    public Distance CalcDistanceInPixels( Direction direction, int pixels )
    {
      // Scales the direction: (1, -1) with 5 pixels gives (5, -5).
      return new Distance( direction.X * pixels, direction.Y * pixels );
    }

    public ISurfaceLayer FogOfWarLayer
    {
      get { return m_fogOfWarLayer; }
    }

    #endregion

    #region Ink

    /// <summary>
    /// The ink drawn over the background. It is made from its stored text on first use.
    /// </summary>
    public IInkDrawing BackgroundDrawing
    {
      get
      {
        // Parsed once and cached; text that is empty or only whitespace counts as no ink and
        // yields null.
        if( null == m_backgroundDrawing && !string.IsNullOrWhiteSpace( m_backgroundDrawingText ) )
        {
          m_backgroundDrawing = new InkDrawingConverter().FromStringRep( m_backgroundDrawingText );
        }
        return m_backgroundDrawing;
      }
      set
      {
        m_backgroundDrawing = value;
        m_backgroundDrawingText = null;
        // Broadcast, where the text setter below is not.
        Fire( BackgroundDrawingReplaced, true );
      }
    }

    /// <summary>
    /// The ink in its stored text form: read from the drawing when one is loaded, else the text
    /// the surface was loaded with. Setting it replaces the drawing.
    /// </summary>
    public string BackgroundDrawingText
    {
      get
      {
        // Serializes the drawing again on each read while one is loaded.
        return null != m_backgroundDrawing ? new InkDrawingConverter().ToStringRep( m_backgroundDrawing ) : m_backgroundDrawingText;
      }
      set
      {
        m_backgroundDrawing = null;
        m_backgroundDrawingText = value;
        Fire( BackgroundDrawingReplaced, false );
      }
    }

    public void UpdateDrawingFromRemoteParticipant( IEnumerable<IDrawingAction> drawingActions )
    {
      ApplyDrawingActions( drawingActions );
      // No DrawingUpdated here, so actions received from other participants are not passed on
      // again.
      Fire( BackgroundDrawingUpdated, false );
    }

    /// <summary>
    /// Records ink the local participant drew and tells listeners, who pass it on to the other
    /// participants through DrawingUpdated.
    /// </summary>
    public void UpdateDrawingFromLocalParticipant( IEnumerable<IDrawingAction> drawingActions )
    {
      // Taken into a list once, so the same actions are applied and passed on even when the input
      // is a single-pass sequence.
      var actions = drawingActions.ToList();
      ApplyDrawingActions( actions );
      Fire( BackgroundDrawingUpdated, true );
      // DrawingUpdated does not go through Fire, so it needs its own suspend check.
      if( !AreEventsSuspended )
      {
        DrawingUpdated.FireEventWithObject( this, (IEnumerable<IDrawingAction>) actions );
      }
    }

    private void ApplyDrawingActions( IEnumerable<IDrawingAction> drawingActions )
    {
      // Reads the property, so stored text is parsed first; an empty drawing is made only when
      // there is neither a drawing nor text. Actions are applied in order.
      if( null == BackgroundDrawing )
      {
        m_backgroundDrawing = CreateEmptyDrawing();
      }
      foreach( var action in drawingActions )
      {
        action.Apply( m_backgroundDrawing );
      }
    }

    private static IInkDrawing CreateEmptyDrawing()
    {
      return new InkDrawing( new System.Windows.Ink.StrokeCollection() );
    }

    #endregion

    /// <summary>
    /// Takes the surface state of another version of this surface: settings, background, grid,
    /// layout, ink, fog and objects (updating those it already has).
    /// </summary>
    protected override void UpdateTypeSpecificState( IDomainObject source )
    {
      var other = TypeUtility.RequireType<SurfaceModel>( source );
      // Every step's events are dropped; finally ensures the depth is restored even when a step
      // throws, and ResumeEvents then raises Invalidated if the depth is back at zero.
      SuspendEvents();
      try
      {
        m_snapToGrid = other.m_snapToGrid;
        // Takes the other surface's background object itself and subscribes to it.
        SetBackground( other.m_backgroundImage, other.m_backgroundImageLayout, other.m_background );
        m_grid.UpdateFrom( other.m_grid );
        // Layout and drawing are assigned by reference, so both surfaces then hold the same
        // objects.
        m_layout = other.m_layout;
        m_backgroundDrawing = other.m_backgroundDrawing;
        m_backgroundDrawingText = other.m_backgroundDrawingText;
        m_fogOfWarLayer.UpdateFrom( other.m_fogOfWarLayer );
        var incoming = other.Objects.ToList();
        // Local objects whose id is absent from the incoming version are removed; iteration runs
        // over a snapshot, so Remove cannot disturb it.
        foreach( var obj in Objects.Where( o => incoming.All( i => i.Id != o.Id ) ) )
        {
          Remove( obj );
        }
        foreach( var obj in incoming )
        {
          var existing = FindObjectById( obj.Id );
          // New objects keep their own 3D location, including z; known ids are updated in place.
          if( null == existing ) Add( obj, obj.Location );
          else UpdateObject( existing, obj );
        }
      }
      finally
      {
        ResumeEvents();
      }
      // Raised after resuming; if the caller had suspended events itself, this is dropped too.
      FireSurfaceUpdated();
    }
  }
}
