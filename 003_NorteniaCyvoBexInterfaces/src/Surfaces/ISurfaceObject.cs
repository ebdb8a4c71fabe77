/*
 * Declares the contract for an item placed on a surface, adding identity, appearance, geometry,
 * z-ordering, rotation, sides, text, fill and note members to the moving, drawing, context-menu,
 * selection and property-change abilities of its base interfaces. Callers read and set state
 * through properties and follow changes through the events, each typed with one of the surface
 * object delegates. InitSurfaceLocation takes both a surface and a location, while InitLocation
 * takes only a location. Surface exposes the owning ISurface, and Activate and Edit both receive
 * the view and a client point.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Input;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Geometry;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.UI;


namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    public interface ISurfaceObject : IMoveable, IGraphicObject, IHaveContextMenu, ISelectable, INotifyPropertyChanged
    {
        string Id { get; }
        SurfaceObjectTypeId TypeId { get; }

        void BeginUpdate();
        void EndUpdate();

        bool IsLocked { get; set; }

        bool HasInlineContent { get; }
        bool HasNote { get; }
        bool HasEditor { get; }

        bool IsEditable { get; set; }
        bool IsPinned { get; set; }

        int TitleBorderThickness { get; set; }
        Color TitleBorderColor { get; set; }
        int BorderThickness { get; set; }
        Color BorderColor { get; set; }

        DropShadowStyle DropShadowStyle { get; set; }

        /// <summary>
        /// Location carries a third coordinate beside x and y, whereas Center, ContainsPoint and
        /// GetHighestZOrderAt work with plain two-dimensional points.
        /// </summary>
        Point3D Location { get; set; }
        Point Center { get; }
        Point3D CalcNewLocationFromOffset(int dx, int dy);
        int GetHighestZOrderAt(Point location);
        int GetHighestZOrderAt(int x, int y);
        void InitSurfaceLocation(ISurface surface, Point3D location);
        void InitLocation(Point3D location);
        bool ContainsPoint(Point location);
        /// <summary>
        /// This overload takes an extra int tolerance beside the point; OnEdgeOrVertex takes the
        /// same kind of tolerance and answers with a CardinalDirection.
        /// </summary>
        bool ContainsPoint(Point location, int tolerance);



        /// <summary>
        /// Four z-order moves are declared: to the bottom, one step down, one step up and to the
        /// top, with IsOnTopOf and IsBeneath comparing against another object.
        /// </summary>
        void ZOrderBottom();
        void ZOrderDown();
        void ZOrderUp();
        void ZOrderTop();

        bool IsOnTopOf(ISurfaceObject other);
        bool IsBeneath(ISurfaceObject other);

        Size Size { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        float TargetAspectRatio { get; }
        bool MaintainAspectRatio { get; set; }


        /// <summary>
        /// Copy returns a new ISurfaceObject, while Update takes another ISurfaceObject as its
        /// argument and returns nothing.
        /// </summary>
        ISurfaceObject Copy();
        void Update(ISurfaceObject updated);

        ISurface Surface { get; }
        bool ShouldSnapToGrid();
        void Activate(ISurfaceView2 surfaceView, Point clientLocation);
        void Edit(ISurfaceView2 surfaceView, Point clientLocation);

        void Duplicate();

        void Draw(Graphics g);
        Content<Image> Image { get; set; }

        T ExtractObject<T>() where T : class;
        object RepresentedObject { get; set; }
        string RepresentedObjectId { get; }

        IEnumerable<ContextMenuItemSpec> ContextMenuItems { get; }

        AllowableActionSet AllowableActions { get; set; }
        VisibilityEnum Visibility { get; set; }
        bool IsVisible { get; set; }

        bool IsContainer { get; set; }
        bool IsCloneOnMove { get; set; }

        bool CanMove { get; set; }
        bool CanChangeState { get; set; }
        bool CanResize { get; set; }
        bool CanRotate { get; set; }
        bool CanStack { get; set; }
        bool FitsInSingleGridCell { get; }


        bool SnapThisTypeToGrid { get; set; }
        /// <summary>
        /// Grid snapping is set at two levels, a plain bool for the whole type and nullable bools
        /// for this object, where null is a third value beside true and false; ShouldSnapToGrid
        /// gives one bool answer.
        /// </summary>
        bool? SnapThisObjectToGrid { get; set; }
        bool? SizeThisObjectToGrid { get; set; }


        int Rotation { get; set; }
        PointF RotationPointOnSurface { get; }
        /// <summary>
        /// Maps a RectangleF to a PointF, while RotationPointOnSurface is a fixed PointF.
        /// </summary>
        System.Func<RectangleF, PointF> RotationPointOnObject { get; }
        int RotationIncrement { get; set; }
        Point GetRotationAdjustedPoint(Point pt); 

        int SidesCount { get; set; }
        int SideShownIndex { get; set; }

        event SurfaceObjectEventHandler ImageChanged;
        event SurfaceObjectMovedEventHandler Moved;
        event SurfaceObjectEventHandler Rotated;
        event SurfaceObjectEventHandler SideShownIndexChanged;
        event SurfaceObjectEventHandler Resized;
        event SurfaceObjectEventHandler AllowableActionsChanged;
        event SurfaceObjectEventHandler VisibilityChanged;
        event SurfaceObjectEventHandler RepresentedObjectChanged;
        event SurfaceObjectEventHandler Invalidated;
        event SurfaceObjectEventHandler LocationChanged;

        void DrawTo(Graphics g, Rectangle destRect);

        IEnumerable<KeyValuePair<string,object>> GetDragData();

        void FireInvalidated();

        CardinalDirection OnEdgeOrVertex(Point location, int tolerance);

        Rectangle GetBoundingBox();
        int FillOpacityPercent { get; set; }
        event SurfaceObjectEventHandler FillOpacityPercentChanged;
        Color FillColor { get; set; }
        /// <summary>
        /// FillColor is settable while FillColorArgb is read-only, and FillOpacityPercent is an int
        /// with its own change event.
        /// </summary>
        Color FillColorArgb { get; }
        string Text { get; set; }
        Color TextColor { get; set; }
        FontAttributes TextFont { get; set; }
        /// <summary>
        /// Fonts can be set as FontAttributes or as strings through the AsString properties.
        /// </summary>
        string TextFontAsString { get; set; }
        string Title { get; set; }
        FontAttributes TitleFont { get; set; }
        string TitleFontAsString { get; set; }
        string TooltipText { get; set; }
        bool UseText { get; }
        bool UseTextOutline { get; }
        bool UseTextFormat { get; }
        bool UseFill { get; }
        bool UseBorder { get; }
        bool UseSurfaceParams { get; }
        bool UseTitle { get; }
        bool UseFont { get; }
        bool IsBorderIntegrated { get; }
        void ChangeSizeNoBroadcast(Size newSize);
        bool WasTransformedOnLoad { get; set; }
        Bitmap ImageValue { get; }
        bool ShowDropShadow { get; set; }
        /// <summary>
        /// Overloaded for a WPF point with double coordinates and a System.Drawing point with int
        /// coordinates, both giving a Point3D.
        /// </summary>
        Point3D CalcDropPoint(System.Windows.Point newLocation);
        Point3D CalcDropPoint(Point newLocation);
        Note Note { get; set; }
        /// <summary>
        /// The note is reachable as a Note object and as a string named for Base64, with NoteTitle
        /// beside it.
        /// </summary>
        string NoteTextAsBase64 { get; set; }
        string NoteTitle { get; set; }
        RoutedCommand[] GetTypeSpecificCommands();


    }
}
