/*
 * Keeps the shared state of an object on a surface and raises change events as settings change.
 * Most setters go through Set, which compares old and new values before calling
 * FirePropertyChanged. Movement, size, rotation, side, visibility, image, fill opacity and
 * allowable actions also raise their own events, which carry a broadcast flag. Every event passes
 * through HoldEvents, so nothing is raised between BeginUpdate and EndUpdate and one Invalidated
 * follows instead; Update relies on this to take over an incoming copy in one batch. Hit tests and
 * the bounding box rotate points about the centre of Bounds with a Matrix, and z-order steps
 * compare against the other objects on the owning surface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Input;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Geometry;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.Surface
{
  /// <summary>
  /// Base of every object placed on a surface: position, size, z-order, rotation, looks, selection
  /// and change events. Subclasses supply the copy, their own state update and, if they draw
  /// themselves, the image.
  /// </summary>
  public abstract class AbstractSurfaceObject<T> : ISurfaceObject where T : AbstractSurfaceObject<T>
  {
    /// <summary>
    /// Used by Duplicate: an object at (100, 50) asks for its copy at (120, 70).
    /// </summary>
    private const int DuplicateOffset = 20;

    private readonly string m_id;
    private readonly SurfaceObjectTypeId m_typeId;
    private ISurface m_surface;
    private Content<Image> m_image;
    private object m_representedObject;
    private Point3D m_location;
    /// <summary>
    /// Start point saved by Lift, read by PutDownAtOffset and CancelMove.
    /// </summary>
    private Point3D m_liftedFrom;
    private bool m_isLifted;
    private Size m_size;
    private bool m_isSelected;
    /// <summary>
    /// Counts nested BeginUpdate calls; events are held while it is above zero.
    /// </summary>
    private int m_updateDepth;
    /// <summary>
    /// Set by HoldEvents when an event was held back, and cleared by the outermost EndUpdate before
    /// it raises Invalidated.
    /// </summary>
    private bool m_changedDuringUpdate;

    private bool m_isLocked;
    private bool m_isEditable;
    private bool m_isPinned;
    private int m_titleBorderThickness;
    private Color m_titleBorderColor = Color.Black;
    private int m_borderThickness;
    private Color m_borderColor = Color.Black;
    private DropShadowStyle m_dropShadowStyle = new DropShadowStyle();
    private bool m_showDropShadow;
    private bool m_maintainAspectRatio = true;
    private AllowableActionSet m_allowableActions = new AllowableActionSet( null );
    private VisibilityEnum m_visibility = VisibilityEnum.Visible;
    private bool m_isContainer;
    private bool m_isCloneOnMove;
    private bool m_canMove = true;
    private bool m_canChangeState = true;
    private bool m_canResize = true;
    private bool m_canRotate = true;
    private bool m_canStack = true;
    private bool m_snapThisTypeToGrid = true;
    /// <summary>
    /// Null means no per-object choice, so ShouldSnapToGrid falls back to m_snapThisTypeToGrid.
    /// </summary>
    private bool? m_snapThisObjectToGrid;
    private bool? m_sizeThisObjectToGrid;
    private int m_rotation;
    private int m_rotationIncrement = 45;
    private int m_sidesCount = 1;
    private int m_sideShownIndex;
    /// <summary>
    /// Zero means no fill is drawn, as UseFill and DrawTo test for a value above zero.
    /// </summary>
    private int m_fillOpacityPercent;
    private Color m_fillColor = Color.White;
    private string m_text;
    private Color m_textColor = Color.Black;
    private FontAttributes m_textFont;
    private string m_title;
    private FontAttributes m_titleFont;
    private string m_tooltipText;
    private Note m_note;

    #region Construction

    /// <summary>
    /// The size comes from the image when one is loaded and is Size.Empty otherwise; no represented
    /// object is set.
    /// </summary>
    protected AbstractSurfaceObject( SurfaceObjectTypeId typeId, Guid id, Content<Image> image )
      : this( typeId, id, null, image, null == image || null == image.Value ? Size.Empty : image.Value.Size )
    {
    }

    protected AbstractSurfaceObject( SurfaceObjectTypeId typeId, Guid id, object representedObject, Content<Image> image, Size size )
    {
      m_typeId = typeId;
      // The Guid is kept as text, and Equals, GetHashCode and ToString all use it.
      m_id = id.ToString();
      m_representedObject = representedObject;
      m_image = image;
      m_size = size;
    }

    /// <summary>
    /// The copy gets a new id and no surface; every other setting is taken from the original.
    /// </summary>
    protected AbstractSurfaceObject( T other )
      : this( other, other.m_representedObject )
    {
    }

    /// <summary>
    /// A fresh Guid makes the copy unequal to the original. Selection, lift state and the update
    /// depth are not copied, so the copy starts unselected, not lifted and outside any batch.
    /// </summary>
    protected AbstractSurfaceObject( T other, object representedObject )
      : this( other.m_typeId, Guid.NewGuid(), representedObject, other.m_image, other.m_size )
    {
      m_location = other.m_location;
      CopyCommonState( other );
    }

    /// <summary>
    /// Notes and fonts are assigned, not cloned, so the original and the copy hold the same
    /// instances; changing the title of a shared note shows on both.
    /// </summary>
    private void CopyCommonState( AbstractSurfaceObject<T> other )
    {
      m_isLocked = other.m_isLocked;
      m_isEditable = other.m_isEditable;
      m_isPinned = other.m_isPinned;
      m_titleBorderThickness = other.m_titleBorderThickness;
      m_titleBorderColor = other.m_titleBorderColor;
      m_borderThickness = other.m_borderThickness;
      m_borderColor = other.m_borderColor;
      m_dropShadowStyle = other.m_dropShadowStyle;
      m_showDropShadow = other.m_showDropShadow;
      m_maintainAspectRatio = other.m_maintainAspectRatio;
      m_allowableActions = other.m_allowableActions;
      m_visibility = other.m_visibility;
      m_isContainer = other.m_isContainer;
      m_isCloneOnMove = other.m_isCloneOnMove;
      m_canMove = other.m_canMove;
      m_canChangeState = other.m_canChangeState;
      m_canResize = other.m_canResize;
      m_canRotate = other.m_canRotate;
      m_canStack = other.m_canStack;
      m_snapThisTypeToGrid = other.m_snapThisTypeToGrid;
      m_snapThisObjectToGrid = other.m_snapThisObjectToGrid;
      m_sizeThisObjectToGrid = other.m_sizeThisObjectToGrid;
      m_rotation = other.m_rotation;
      m_rotationIncrement = other.m_rotationIncrement;
      m_sidesCount = other.m_sidesCount;
      m_sideShownIndex = other.m_sideShownIndex;
      m_fillOpacityPercent = other.m_fillOpacityPercent;
      m_fillColor = other.m_fillColor;
      m_text = other.m_text;
      m_textColor = other.m_textColor;
      m_textFont = other.m_textFont;
      m_title = other.m_title;
      m_titleFont = other.m_titleFont;
      m_tooltipText = other.m_tooltipText;
      m_note = other.m_note;
      HasEditor = other.HasEditor;
    }

    public abstract ISurfaceObject Copy();

    protected abstract void UpdateTypeSpecificState( T updated );

    /// <summary>
    /// Takes the state of an incoming version of this object (same type), then its type-specific
    /// state, and reports the change without broadcasting it again.
    /// </summary>
    public void Update( ISurfaceObject updated )
    {
      // The incoming object must be a T, or the cast throws InvalidCastException before anything
      // is changed.
      var other = (T) updated;
      BeginUpdate();
      // CopyCommonState and the image assignment write fields without marking the batch. The
      // closing Invalidated therefore comes only when size or location changed here or the
      // subclass update raised an event.
      CopyCommonState( other );
      m_image = other.m_image;
      // Size and location go through the non-broadcasting paths, and while the batch is open their
      // events are held, so they only mark the batch as changed.
      ChangeSizeNoBroadcast( other.m_size );
      MoveTo( other.m_location, false );
      // Runs last, so the subclass sees the base state already taken over.
      UpdateTypeSpecificState( other );
      EndUpdate();
    }

    #endregion

    #region Identity and equality

    public string Id
    {
      get { return m_id; }
    }

    public SurfaceObjectTypeId TypeId
    {
      get { return m_typeId; }
    }

    public override bool Equals( object obj )
    {
      if( ReferenceEquals( null, obj ) ) return false;
      if( ReferenceEquals( this, obj ) ) return true;
      var other = obj as AbstractSurfaceObject<T>;
      // Objects of another T never compare equal, even when the ids match, because the as cast
      // gives null.
      return null != other && Equals( m_id, other.m_id );
    }

    public override int GetHashCode()
    {
      // Hashes the same id string Equals compares, keeping the two consistent for use in sets and
      // dictionaries.
      return m_id.GetHashCode();
    }

    public override string ToString()
    {
      return string.Format( "{0} {1}", m_typeId, m_id );
    }

    #endregion

    #region Update batching and events

    /// <summary>
    /// Between BeginUpdate and the matching EndUpdate, change events are held back; if anything
    /// changed, a single Invalidated is raised at the end.
    /// </summary>
    public void BeginUpdate()
    {
      m_updateDepth++;
    }

    public void EndUpdate()
    {
      // Extra EndUpdate calls stop at zero instead of going negative.
      if( m_updateDepth > 0 ) m_updateDepth--;
      // Only the outermost EndUpdate raises the event, and only when something was held back
      // during the batch.
      if( 0 == m_updateDepth && m_changedDuringUpdate )
      {
        m_changedDuringUpdate = false;
        FireInvalidated();
      }
    }

    /// <summary>
    /// While batching, returns true and records that an event would have been raised; otherwise
    /// returns false and the caller raises it.
    /// </summary>
    private bool HoldEvents()
    {
      if( m_updateDepth > 0 )
      {
        m_changedDuringUpdate = true;
        return true;
      }
      return false;
    }

    public event PropertyChangedEventHandler PropertyChanged;
    public event SurfaceObjectEventHandler ImageChanged;
    public event SurfaceObjectMovedEventHandler Moved;
    public event SurfaceObjectEventHandler Rotated;
    public event SurfaceObjectEventHandler SideShownIndexChanged;
    public event SurfaceObjectEventHandler Resized;
    public event SurfaceObjectEventHandler AllowableActionsChanged;
    public event SurfaceObjectEventHandler VisibilityChanged;
    public event SurfaceObjectEventHandler RepresentedObjectChanged;
    public event SurfaceObjectEventHandler Invalidated;
    public event SurfaceObjectEventHandler LocationChanged;
    public event SurfaceObjectEventHandler FillOpacityPercentChanged;

    protected void FirePropertyChanged( string propertyName )
    {
      if( HoldEvents() ) return;
      var handler = PropertyChanged;
      if( null != handler ) handler( this, new PropertyChangedEventArgs( propertyName ) );
    }

    private void Fire( SurfaceObjectEventHandler handler, bool broadcast )
    {
      if( HoldEvents() ) return;
      // The args carry the object and the caller's broadcast flag.
      if( null != handler ) handler( this, new SurfaceObjectEventArgs( this, broadcast ) );
    }

    /// <summary>
    /// Sets a field and, when the value differs, raises PropertyChanged under the property name.
    /// </summary>
    private bool Set<V>( ref V field, V value, string propertyName )
    {
      // Equal values raise nothing. Reference types are compared with their own Equals.
      if( EqualityComparer<V>.Default.Equals( field, value ) ) return false;
      field = value;
      FirePropertyChanged( propertyName );
      return true;
    }

    public void FireInvalidated()
    {
      Fire( Invalidated, false );
    }

    protected void FireRepresentedObjectChanged( bool broadcast )
    {
      Fire( RepresentedObjectChanged, broadcast );
    }

    protected void FireImageChanged()
    {
      Fire( ImageChanged, true );
    }

    #endregion

    #region Location and movement

    public Point3D Location
    {
      get { return m_location; }
      set { MoveTo( value, true ); }
    }

    public void MoveTo( Point newLocation, bool broadcast )
    {
      // Only X and Y change; the current Z is kept.
      MoveTo( new Point3D( newLocation.X, newLocation.Y, m_location.Z ), broadcast );
    }

    public void MoveTo( Point3D newLocation, bool broadcast )
    {
      // An unchanged location raises no events.
      if( Equals( m_location, newLocation ) ) return;
      var from = m_location;
      m_location = newLocation;
      // The field is updated even while events are held, so listeners see only the batch's
      // Invalidated.
      if( HoldEvents() ) return;
      var moved = Moved;
      // Moved carries both the old and the new location and comes before LocationChanged and the
      // Location PropertyChanged.
      if( null != moved ) moved( this, new SurfaceObjectMovedEventArgs( this, broadcast, from, newLocation ) );
      Fire( LocationChanged, broadcast );
      FirePropertyChanged( "Location" );
    }

    public void Nudge( Direction direction, int pixels )
    {
      // Each component of the direction is scaled by the pixel count: X 1, Y 0 and 5 pixels add 5
      // to X.
      MoveTo( CalcNewLocationFromOffset( direction.X * pixels, direction.Y * pixels ), true );
    }

    public bool IsLifted
    {
      get { return m_isLifted; }
    }

    /// <summary>
    /// Does not move the object; a second Lift overwrites the saved start with the current
    /// location.
    /// </summary>
    public void Lift()
    {
      m_liftedFrom = m_location;
      m_isLifted = true;
    }

    public void PutDownAtOffset( int dx, int dy )
    {
      // The offset is measured from the lift point when lifted, else from the current location.
      // Lifted at (10, 20), PutDownAtOffset(30, -5) moves to (40, 15) with the same Z.
      var start = m_isLifted ? m_liftedFrom : m_location;
      m_isLifted = false;
      MoveTo( new Point3D( start.X + dx, start.Y + dy, start.Z ), true );
    }

    public Point3D LiftedFrom
    {
      get { return m_liftedFrom; }
    }

    public void CancelMove()
    {
      // Without a prior Lift there is nothing to return to.
      if( !m_isLifted ) return;
      m_isLifted = false;
      MoveTo( m_liftedFrom, false );
    }

    public Point3D CalcNewLocationFromOffset( int dx, int dy )
    {
      return new Point3D( m_location.X + dx, m_location.Y + dy, m_location.Z );
    }

    /// <summary>
    /// Sets both fields directly, raising no events, for first placement on a surface.
    /// </summary>
    public void InitSurfaceLocation( ISurface surface, Point3D location )
    {
      m_surface = surface;
      m_location = location;
    }

    public void InitLocation( Point3D location )
    {
      m_location = location;
    }

    public ISurface Surface
    {
      get { return m_surface; }
    }

    public Rectangle Bounds
    {
      // Ignores rotation and Z; GetBoundingBox gives the rotated extent.
      get { return new Rectangle( m_location.X, m_location.Y, m_size.Width, m_size.Height ); }
    }

    public int Top { get { return Bounds.Top; } }
    public int Bottom { get { return Bounds.Bottom; } }
    public int Left { get { return Bounds.Left; } }
    public int Right { get { return Bounds.Right; } }

    public Point Center
    {
      // Integer division: width 5 at X 10 gives a centre X of 12.
      get { return new Point( m_location.X + m_size.Width / 2, m_location.Y + m_size.Height / 2 ); }
    }

    public bool ContainsPoint( Point location )
    {
      return ContainsPoint( location, 0 );
    }

    public bool ContainsPoint( Point location, int tolerance )
    {
      var bounds = Bounds;
      // Grows the box by the tolerance on each side, then tests the point turned back into the
      // unrotated frame.
      bounds.Inflate( tolerance, tolerance );
      return bounds.Contains( GetRotationAdjustedPoint( location ) );
    }

    public Rectangle GetBoundingBox()
    {
      // Any multiple of 360, negative ones included, counts as unrotated and returns Bounds as is.
      if( 0 == m_rotation % 360 ) return Bounds;
      var corners = new[]
                      {
                        new PointF( Left, Top ), new PointF( Right, Top ),
                        new PointF( Right, Bottom ), new PointF( Left, Bottom )
                      };
      using( var matrix = new Matrix() )
      {
        // Turns the corners about the centre. A 100 by 50 box at (0, 0) turned 90 degrees spans 50
        // by 100 from (25, -25).
        matrix.RotateAt( m_rotation, RotationPointOnSurface );
        matrix.TransformPoints( corners );
      }
      var left = corners.Min( p => p.X );
      var top = corners.Min( p => p.Y );
      // Rectangle.Round rounds each coordinate of the float box to the nearest integer.
      return Rectangle.Round( RectangleF.FromLTRB( left, top, corners.Max( p => p.X ), corners.Max( p => p.Y ) ) );
    }

    /// <summary>
    /// Returns the edge or corner of the object within tolerance of the location, or null.
    /// </summary>
    public CardinalDirection OnEdgeOrVertex( Point location, int tolerance )
    {
      var pt = GetRotationAdjustedPoint( location );
      var bounds = Bounds;
      var outer = bounds;
      outer.Inflate( tolerance, tolerance );
      // Points outside the inflated bounds are on no edge.
      if( !outer.Contains( pt ) ) return null;
      bool west = Math.Abs( pt.X - bounds.Left ) <= tolerance;
      bool east = Math.Abs( pt.X - bounds.Right ) <= tolerance;
      bool north = Math.Abs( pt.Y - bounds.Top ) <= tolerance;
      bool south = Math.Abs( pt.Y - bounds.Bottom ) <= tolerance;
      // Corners are tested before edges, and north wins over south and west over east when an
      // object is narrower than twice the tolerance.
      if( north && west ) return CardinalDirection.NORTHWEST;
      if( north && east ) return CardinalDirection.NORTHEAST;
      if( south && west ) return CardinalDirection.SOUTHWEST;
      if( south && east ) return CardinalDirection.SOUTHEAST;
      if( north ) return CardinalDirection.NORTH;
      if( south ) return CardinalDirection.SOUTH;
      if( west ) return CardinalDirection.WEST;
      if( east ) return CardinalDirection.EAST;
      // Points well inside the object, more than the tolerance from every edge, also give null.
      return null;
    }

    public Point3D CalcDropPoint( System.Windows.Point newLocation )
    {
      // Math.Round rounds halves to even here, so 2.5 becomes 2 and 3.5 becomes 4.
      return CalcDropPoint( new Point( (int) Math.Round( newLocation.X ), (int) Math.Round( newLocation.Y ) ) );
    }

    /// <summary>
    /// The object is centred on the drop point, snapped when the surface asks for it, and placed
    /// above whatever lies there.
    /// </summary>
    public Point3D CalcDropPoint( Point newLocation )
    {
      // A 40 by 30 object dropped at (100, 100) gets the top-left (80, 85) before any snapping.
      var topLeft = new Point( newLocation.X - m_size.Width / 2, newLocation.Y - m_size.Height / 2 );
      if( ShouldSnapToGrid() )
      {
        // ShouldSnapToGrid returns false without a surface, so m_surface is set when this runs.
        topLeft = m_surface.Grid.SnapPoint( topLeft, m_size );
      }
      // Z is one above the highest other object under the drop point itself, not under the whole
      // object; on empty space that gives 1.
      return new Point3D( topLeft.X, topLeft.Y, GetHighestZOrderAt( newLocation ) + 1 );
    }

    #endregion

    #region Z-order

    private IEnumerable<ISurfaceObject> Others
    {
      get
      {
        // Without a surface there are no others, so z-order steps change nothing and the highest Z
        // found is 0.
        if( null == m_surface ) return Enumerable.Empty<ISurfaceObject>();
        // Excludes this instance by reference, so another instance with the same id still counts.
        return m_surface.Objects.Where( o => !ReferenceEquals( o, this ) );
      }
    }

    public int GetHighestZOrderAt( Point location )
    {
      return GetHighestZOrderAt( location.X, location.Y );
    }

    public int GetHighestZOrderAt( int x, int y )
    {
      var pt = new Point( x, y );
      var under = Others.Where( o => o.ContainsPoint( pt ) ).Select( o => o.Location.Z ).ToList();
      // With nothing under the point the result is 0.
      return under.Count == 0 ? 0 : under.Max();
    }

    private void SetZ( int z )
    {
      // Goes through MoveTo with broadcast on, so a Z change raises Moved like any other move.
      MoveTo( new Point3D( m_location.X, m_location.Y, z ), true );
    }

    public void ZOrderBottom()
    {
      var others = Others.ToList();
      // Looks at every other object, overlapping or not: others at Z 3 and 7 put this object at 2.
      if( others.Count > 0 ) SetZ( others.Min( o => o.Location.Z ) - 1 );
    }

    public void ZOrderDown()
    {
      // Only overlapping objects at or below its own Z count. At Z 5 with an overlapping object at
      // 2, this object goes to 1; with one at 5 too, it goes to 4.
      var below = Others.Where( o => o.Bounds.IntersectsWith( Bounds ) && o.Location.Z <= m_location.Z ).ToList();
      if( below.Count > 0 ) SetZ( below.Max( o => o.Location.Z ) - 1 );
    }

    public void ZOrderUp()
    {
      var above = Others.Where( o => o.Bounds.IntersectsWith( Bounds ) && o.Location.Z >= m_location.Z ).ToList();
      // The mirror of ZOrderDown: at Z 5 with overlapping objects at 5 and 8, this object goes to
      // 6.
      if( above.Count > 0 ) SetZ( above.Min( o => o.Location.Z ) + 1 );
    }

    public void ZOrderTop()
    {
      var others = Others.ToList();
      // Others at Z 3 and 7 put this object at 8.
      if( others.Count > 0 ) SetZ( others.Max( o => o.Location.Z ) + 1 );
    }

    public bool IsOnTopOf( ISurfaceObject other )
    {
      // Strict comparison: equal Z makes it neither on top of nor beneath the other.
      return m_location.Z > other.Location.Z;
    }

    public bool IsBeneath( ISurfaceObject other )
    {
      return m_location.Z < other.Location.Z;
    }

    #endregion

    #region Size

    public Size Size
    {
      get { return m_size; }
      set { ChangeSize( value, true ); }
    }

    public int Width
    {
      get { return m_size.Width; }
      set { Size = new Size( value, m_size.Height ); }
    }

    public int Height
    {
      get { return m_size.Height; }
      set { Size = new Size( m_size.Width, value ); }
    }

    public void ChangeSizeNoBroadcast( Size newSize )
    {
      ChangeSize( newSize, false );
    }

    private void ChangeSize( Size newSize, bool broadcast )
    {
      // The same size raises nothing.
      if( m_size == newSize ) return;
      m_size = newSize;
      Fire( Resized, broadcast );
      FirePropertyChanged( "Size" );
    }

    /// <summary>
    /// Width over height of the image, or of the current size when there is no image.
    /// </summary>
    public float TargetAspectRatio
    {
      get
      {
        var image = GetImageValue();
        var size = null != image ? image.Size : m_size;
        // An image of 200 by 100 gives 2.0. A zero height gives 1 instead of dividing by zero.
        return 0 == size.Height ? 1f : (float) size.Width / size.Height;
      }
    }

    public bool MaintainAspectRatio
    {
      get { return m_maintainAspectRatio; }
      set { Set( ref m_maintainAspectRatio, value, "MaintainAspectRatio" ); }
    }

    public bool FitsInSingleGridCell
    {
      get
      {
        // Without a surface or grid there is no cell to fit in.
        if( null == m_surface || null == m_surface.Grid ) return false;
        var cell = m_surface.Grid.CellSizeInPixels;
        // Both sides must be at most one cell: with a 50-pixel cell, 40 by 50 fits and 51 by 10
        // does not.
        return m_size.Width <= cell && m_size.Height <= cell;
      }
    }

    #endregion

    #region Image and drawing

    public Content<Image> Image
    {
      get { return m_image; }
      set
      {
        // Compared with Equals; an equal value raises nothing.
        if( Equals( m_image, value ) ) return;
        m_image = value;
        FireImageChanged();
        FirePropertyChanged( "Image" );
      }
    }

    /// <summary>
    /// Subclasses may override this. TargetAspectRatio, ImageValue and DrawTo all read the image
    /// through it.
    /// </summary>
    protected virtual Image GetImageValue()
    {
      return null == m_image ? null : m_image.Value;
    }

    public Bitmap ImageValue
    {
      get
      {
        var image = GetImageValue();
        // A Bitmap is returned as it is, while any other image is wrapped in a new Bitmap on each
        // call, which the caller then owns.
        return null == image ? null : ( image as Bitmap ?? new Bitmap( image ) );
      }
    }

    public void Draw( Graphics g )
    {
      DrawTo( g, Bounds );
    }

    public void DrawTo( Graphics g, Rectangle destRect )
    {
      // The saved state is restored at the end, so the rotation does not carry over into the
      // caller's later drawing.
      var state = g.Save();
      if( 0 != m_rotation % 360 )
      {
        // Rotates about the centre of destRect, so drawing into another rectangle turns about that
        // rectangle's centre.
        g.TranslateTransform( destRect.X + destRect.Width / 2f, destRect.Y + destRect.Height / 2f );
        g.RotateTransform( m_rotation );
        g.TranslateTransform( -( destRect.X + destRect.Width / 2f ), -( destRect.Y + destRect.Height / 2f ) );
      }
      // Layers go fill, image, text, border, each painted over the one before.
      if( UseFill )
      {
        using( var brush = new SolidBrush( FillColorArgb ) ) g.FillRectangle( brush, destRect );
      }
      var image = GetImageValue();
      if( null != image ) g.DrawImage( image, destRect );
      if( UseText )
      {
        // Without a text font a 10-point sans-serif font is used; the font is created and disposed
        // on each draw.
        using( var font = null != m_textFont ? m_textFont.CreateFont() : new Font( FontFamily.GenericSansSerif, 10 ) )
        using( var brush = new SolidBrush( m_textColor ) )
        {
          g.DrawString( m_text, font, brush, destRect );
        }
      }
      if( UseBorder )
      {
        using( var pen = new Pen( m_borderColor, m_borderThickness ) ) g.DrawRectangle( pen, destRect );
      }
      g.Restore( state );
    }

    #endregion

    #region Represented object

    public T2 ExtractObject<T2>() where T2 : class
    {
      // Null when no object is represented or it is not a T2.
      return m_representedObject as T2;
    }

    public object RepresentedObject
    {
      get { return m_representedObject; }
      set
      {
        // There is no equality check, so setting the same object again still raises the event with
        // broadcast on.
        m_representedObject = value;
        FireRepresentedObjectChanged( true );
      }
    }

    public string RepresentedObjectId
    {
      get
      {
        var referencable = m_representedObject as IReferencable;
        // Null when the represented object is not an IReferencable.
        return null == referencable ? null : referencable.Id;
      }
    }

    #endregion

    #region Menus, commands, activation

    /// <summary>
    /// The menu items registered for this object's type.
    /// </summary>
    public virtual IEnumerable<ContextMenuItemSpec> ContextMenuItems
    {
      // Looked up by type id, so every object of a type gets the same items.
      get { return SurfaceObjectRegistry.GetContextMenuItems( m_typeId ); }
    }

    public virtual ContextMenuItemRef[] ContextMenuRefs
    {
      get { return new ContextMenuItemRef[0]; }
    }

    public virtual RoutedCommand[] GetTypeSpecificCommands()
    {
      return new RoutedCommand[0];
    }

    public virtual IEnumerable<KeyValuePair<string, object>> GetDragData()
    {
      // One entry, keyed by the type id text, whose value is this object.
      yield return new KeyValuePair<string, object>( m_typeId.ToString(), this );
    }

    public virtual void Activate( ISurfaceView2 view, Point clientLocation )
    {
    }

    public virtual void Edit( ISurfaceView2 view, Point clientLocation )
    {
    }

    /// <summary>
    /// Adds a copy of this object to its surface, a little below and to the right.
    /// </summary>
    public void Duplicate()
    {
      // An object not on a surface cannot be duplicated.
      if( null == m_surface ) return;
      m_surface.Add( Copy(), new Point( m_location.X + DuplicateOffset, m_location.Y + DuplicateOffset ) );
    }

    public bool ShouldSnapToGrid()
    {
      if( null == m_surface ) return false;
      // The surface setting decides first: Always and Never override everything. Otherwise the
      // object's own choice wins, then the type's, so an object set to false snaps not even when
      // its type would.
      switch( m_surface.SnapToGrid )
      {
        case SnapToGridEnum.Always:
          return true;
        case SnapToGridEnum.Never:
          return false;
        default:
          return m_snapThisObjectToGrid ?? m_snapThisTypeToGrid;
      }
    }

    #endregion

    #region Selection

    public void Select()
    {
      // Set fires only on a real change, so selecting twice raises one event.
      Set( ref m_isSelected, true, "IsSelected" );
    }

    public void Deselect()
    {
      Set( ref m_isSelected, false, "IsSelected" );
    }

    public bool Toggle()
    {
      // Returns the selection state after the flip.
      Set( ref m_isSelected, !m_isSelected, "IsSelected" );
      return m_isSelected;
    }

    public bool IsSelected
    {
      get { return m_isSelected; }
    }

    #endregion

    #region Rotation and sides

    public int Rotation
    {
      get { return m_rotation; }
      set
      {
        // The angle is stored as given: 450 stays 450, and the % 360 tests treat it as 90.
        if( m_rotation == value ) return;
        m_rotation = value;
        Fire( Rotated, true );
        FirePropertyChanged( "Rotation" );
      }
    }

    public PointF RotationPointOnSurface
    {
      get { return RotationPointOnObject( Bounds ); }
    }

    public Func<RectangleF, PointF> RotationPointOnObject
    {
      // Float division, so a width of 5 puts the centre 2.5 from the left edge.
      get { return r => new PointF( r.X + r.Width / 2, r.Y + r.Height / 2 ); }
    }

    public int RotationIncrement
    {
      get { return m_rotationIncrement; }
      set { Set( ref m_rotationIncrement, value, "RotationIncrement" ); }
    }

    /// <summary>
    /// Turns a surface point into the object's unrotated frame, so hit tests can use the plain
    /// bounds.
    /// </summary>
    public Point GetRotationAdjustedPoint( Point pt )
    {
      if( 0 == m_rotation % 360 ) return pt;
      var points = new[] { new PointF( pt.X, pt.Y ) };
      using( var matrix = new Matrix() )
      {
        // The negative angle undoes the rotation: for a 100 by 50 box at (0, 0) turned 90 degrees,
        // (75, -25) maps back to (0, 0).
        matrix.RotateAt( -m_rotation, RotationPointOnSurface );
        matrix.TransformPoints( points );
      }
      // The result is rounded to the nearest whole pixel.
      return Point.Round( points[0] );
    }

    public int SidesCount
    {
      get { return m_sidesCount; }
      set { Set( ref m_sidesCount, value, "SidesCount" ); }
    }

    public int SideShownIndex
    {
      get { return m_sideShownIndex; }
      set
      {
        if( m_sideShownIndex == value ) return;
        m_sideShownIndex = value;
        Fire( SideShownIndexChanged, true );
        FirePropertyChanged( "SideShownIndex" );
      }
    }

    #endregion

    #region Plain settings

    public bool IsLocked
    {
      get { return m_isLocked; }
      set { Set( ref m_isLocked, value, "IsLocked" ); }
    }

    public virtual bool HasInlineContent
    {
      get { return false; }
    }

    public bool HasNote
    {
      get { return null != m_note; }
    }

    public bool HasEditor { get; protected set; }

    public bool IsEditable
    {
      get { return m_isEditable; }
      set { Set( ref m_isEditable, value, "IsEditable" ); }
    }

    public bool IsPinned
    {
      get { return m_isPinned; }
      set { Set( ref m_isPinned, value, "IsPinned" ); }
    }

    public int TitleBorderThickness
    {
      get { return m_titleBorderThickness; }
      set { Set( ref m_titleBorderThickness, value, "TitleBorderThickness" ); }
    }

    public Color TitleBorderColor
    {
      get { return m_titleBorderColor; }
      set { Set( ref m_titleBorderColor, value, "TitleBorderColor" ); }
    }

    public int BorderThickness
    {
      get { return m_borderThickness; }
      set { Set( ref m_borderThickness, value, "BorderThickness" ); }
    }

    public Color BorderColor
    {
      get { return m_borderColor; }
      set { Set( ref m_borderColor, value, "BorderColor" ); }
    }

    public DropShadowStyle DropShadowStyle
    {
      get { return m_dropShadowStyle; }
      set { Set( ref m_dropShadowStyle, value, "DropShadowStyle" ); }
    }

    public bool ShowDropShadow
    {
      get { return m_showDropShadow; }
      set { Set( ref m_showDropShadow, value, "ShowDropShadow" ); }
    }

    public AllowableActionSet AllowableActions
    {
      get { return m_allowableActions; }
      set
      {
        // Compared by reference, so a different set instance raises the event even with the same
        // contents; no PropertyChanged is raised for it.
        if( ReferenceEquals( m_allowableActions, value ) ) return;
        m_allowableActions = value;
        Fire( AllowableActionsChanged, true );
      }
    }

    public VisibilityEnum Visibility
    {
      get { return m_visibility; }
      set
      {
        if( m_visibility == value ) return;
        m_visibility = value;
        Fire( VisibilityChanged, true );
        FirePropertyChanged( "Visibility" );
      }
    }

    public bool IsVisible
    {
      // Any visibility other than Hidden counts as visible, while the setter only chooses between
      // Visible and Hidden.
      get { return VisibilityEnum.Hidden != m_visibility; }
      set { Visibility = value ? VisibilityEnum.Visible : VisibilityEnum.Hidden; }
    }

    public bool IsContainer
    {
      get { return m_isContainer; }
      set { Set( ref m_isContainer, value, "IsContainer" ); }
    }

    public bool IsCloneOnMove
    {
      get { return m_isCloneOnMove; }
      set { Set( ref m_isCloneOnMove, value, "IsCloneOnMove" ); }
    }

    public bool CanMove
    {
      get { return m_canMove; }
      set { Set( ref m_canMove, value, "CanMove" ); }
    }

    public bool CanChangeState
    {
      get { return m_canChangeState; }
      set { Set( ref m_canChangeState, value, "CanChangeState" ); }
    }

    public bool CanResize
    {
      get { return m_canResize; }
      set { Set( ref m_canResize, value, "CanResize" ); }
    }

    public bool CanRotate
    {
      get { return m_canRotate; }
      set { Set( ref m_canRotate, value, "CanRotate" ); }
    }

    public bool CanStack
    {
      get { return m_canStack; }
      set { Set( ref m_canStack, value, "CanStack" ); }
    }

    public bool SnapThisTypeToGrid
    {
      get { return m_snapThisTypeToGrid; }
      set { Set( ref m_snapThisTypeToGrid, value, "SnapThisTypeToGrid" ); }
    }

    public bool? SnapThisObjectToGrid
    {
      get { return m_snapThisObjectToGrid; }
      set { Set( ref m_snapThisObjectToGrid, value, "SnapThisObjectToGrid" ); }
    }

    public bool? SizeThisObjectToGrid
    {
      get { return m_sizeThisObjectToGrid; }
      set { Set( ref m_sizeThisObjectToGrid, value, "SizeThisObjectToGrid" ); }
    }

    public int FillOpacityPercent
    {
      get { return m_fillOpacityPercent; }
      set
      {
        if( m_fillOpacityPercent == value ) return;
        m_fillOpacityPercent = value;
        Fire( FillOpacityPercentChanged, true );
        FirePropertyChanged( "FillOpacityPercent" );
      }
    }

    public virtual Color FillColor
    {
      get { return m_fillColor; }
      set { Set( ref m_fillColor, value, "FillColor" ); }
    }

    public Color FillColorArgb
    {
      // Percent becomes alpha with integer maths, clamped to 0 to 255: 50 gives 127, and 120 gives
      // 255.
      get { return Color.FromArgb( Math.Max( 0, Math.Min( 255, m_fillOpacityPercent * 255 / 100 ) ), FillColor ); }
    }

    public string Text
    {
      get { return m_text; }
      set { Set( ref m_text, value, "Text" ); }
    }

    public virtual Color TextColor
    {
      get { return m_textColor; }
      set { Set( ref m_textColor, value, "TextColor" ); }
    }

    public FontAttributes TextFont
    {
      get { return m_textFont; }
      set { Set( ref m_textFont, value, "TextFont" ); }
    }

    public string TextFontAsString
    {
      get { return null == m_textFont ? null : m_textFont.ToString(); }
      // Text that does not parse gives null, which clears the font.
      set { TextFont = ParseFont( value ); }
    }

    public string Title
    {
      get { return m_title; }
      set { Set( ref m_title, value, "Title" ); }
    }

    public FontAttributes TitleFont
    {
      get { return m_titleFont; }
      set { Set( ref m_titleFont, value, "TitleFont" ); }
    }

    public string TitleFontAsString
    {
      get { return null == m_titleFont ? null : m_titleFont.ToString(); }
      set { TitleFont = ParseFont( value ); }
    }

    private static FontAttributes ParseFont( string text )
    {
      FontAttributes font;
      return FontAttributes.TryParse( text, out font ) ? font : null;
    }

    public string TooltipText
    {
      get { return m_tooltipText; }
      set { Set( ref m_tooltipText, value, "TooltipText" ); }
    }

    public bool UseText
    {
      get { return !string.IsNullOrEmpty( m_text ); }
    }

    public bool UseTextOutline
    {
      get { return null != m_textFont && m_textFont.OutlineThickness > 0; }
    }

    public bool UseTextFormat
    {
      get { return null != m_textFont; }
    }

    public bool UseFill
    {
      get { return m_fillOpacityPercent > 0; }
    }

    public bool UseBorder
    {
      get { return m_borderThickness > 0; }
    }

    public bool UseSurfaceParams
    {
      get { return false; }
    }

    public bool UseTitle
    {
      get { return !string.IsNullOrEmpty( m_title ); }
    }

    public bool UseFont
    {
      get { return null != m_textFont; }
    }

    public bool IsBorderIntegrated
    {
      get { return false; }
    }

    public bool WasTransformedOnLoad { get; set; }

    public Note Note
    {
      get { return m_note; }
      set { Set( ref m_note, value, "Note" ); }
    }

    /// <summary>
    /// The note in its serialized form (base64 JSON), as stored with the object.
    /// </summary>
    public string NoteTextAsBase64
    {
      get { return null == m_note ? null : m_note.Serialize(); }
      // Null or empty text removes the note.
      set { Note = string.IsNullOrEmpty( value ) ? null : Note.Deserialize( value ); }
    }

    public string NoteTitle
    {
      get { return null == m_note ? null : m_note.Title; }
      set
      {
        // A missing note is created first, which raises the Note change, and then the title change
        // is raised by hand because it is made on the note itself.
        if( null == m_note ) Note = new Note();
        m_note.Title = value;
        FirePropertyChanged( "NoteTitle" );
      }
    }

    #endregion
  }
}
