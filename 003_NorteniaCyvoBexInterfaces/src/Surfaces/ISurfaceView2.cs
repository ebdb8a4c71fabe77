using System.Windows;
using System.Windows.Input;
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
    public interface ISurfaceView2 : IScalable
    {
        void SetBackground(ISurfaceBackground surfaceBackground);
        string SurfaceId { get; }
        ISurface Surface { get; }
        void SetCursor(Cursor cursor);
        /// <summary>
        /// Still uses System.Drawing int points for screen mapping, unlike ScrollOffset and
        /// VisibleSize.
        /// </summary>
        System.Drawing.Point PointToScreen(System.Drawing.Point mouseLocationDenormalizedInClient);

        System.Windows.Forms.IWin32Window ParentForm { get; }

        Point ScrollOffset { get; set; }
        Size VisibleSize { get; }
      
    }
}
