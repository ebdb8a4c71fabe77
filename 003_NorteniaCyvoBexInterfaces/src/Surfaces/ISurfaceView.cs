using System.Drawing;
using System.Windows.Forms;
using Nortenia.CommonInterfaces.Graphic;
using Nortenia.Commons.Geometry;
using CD = Nortenia.Commons.Geometry.CardinalDirection;


namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    /// <summary>
    /// an Interface for a Surface View.
    /// Patterned after the IDrawingSurfaceView for drawing surfaces.  
    /// Here, since a game play surface is much more complex, it's an interface rather than a class and implements IScalable
    /// </summary>
    public interface ISurfaceView : IScalable
    {
        int Width { get; }
        int Height { get; }
        Rectangle ClientRectangle { get; }
        Rectangle RectangleToScreen(Rectangle clientRect);
        void InvalidateCanvas();
        void Invalidate();

        Cursor Cursor { get; set; }

        string SurfaceName { get; }
        string SurfaceId { get; }

        event MouseEventHandler MouseWheel;
        event System.EventHandler Resize;
        /// <summary>
        /// The argument is a point in client coordinates.
        /// </summary>
        Point PointToScreen(Point mouseLocationDenormalizedInClient);
        IViewport Viewport { get; }
        ISurface Surface { get; }
        T FindControl<T>(string name)
            where T : class;
        void AddControl(System.Windows.Forms.Control ctrl);
        void DragFrom(ISurfaceObject surfaceObj, Image dragCursorImage);
        void ShowToolTip(MouseToolEventArgs mouseArgs, string text);
        /// <summary>
        /// When false, implementations are expected to keep dragged objects inside the surface.
        /// </summary>
        bool AllowDragObjectsOffSurface { get; set; }

        IInkCanvasHost BackgroundInkCanvasHost { get; }
        IWin32Window ParentForm { get; }
        void PushMyDrawing();
        Point AutoScrollOffset { get; set; }
    }
}
