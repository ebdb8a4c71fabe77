using System.Drawing;

namespace Nortenia.CommonInterfaces.Graphic
{
	/// <summary>
	/// A zoomable, scrollable view over a larger surface, mapping between apparent and virtual
	/// coordinates.
	/// </summary>
	public interface IViewport : IScrollTracker
	{
		/// <summary>
		/// Flag indicating if there is current content or not
		/// </summary>
		bool IsEmpty { get; }

		bool AtMaxZoom ();

		/// <summary>
		/// Zoom is an int, so ZoomIn and ZoomOut change it in whole steps; the pct overloads take
		/// the step explicitly.
		/// </summary>
		int CurrentZoom { get; set; }
		int ZoomIncrement { get; set; }

		void ZoomIn ();
		void ZoomIn ( int pct );

		void ZoomOut ();
		void ZoomOut ( int pct );

		/// <summary>
		/// Scaling multiplier that goes with CurrentZoom.
		/// </summary>
		double ScalingFactor { get; set; }

		/// <summary>
		/// The Normalize methods convert apparent, on-screen values into virtual surface
		/// coordinates; the CalcApparent methods convert the other way.
		/// </summary>
		Rectangle NormalizeRectangle ( Rectangle rect );
		Point NormalizePoint ( Point pt );
		Size NormalizeSize ( Size size );

		Size CalcApparentSize ( Size size );
		Point CalcApparentPoint ( Point pt );

		/// <summary>
		/// The current top virtual coordinate.
		/// </summary>
		int Top { get; }
		/// <summary>
		/// The current bottom virtual coordinate.
		/// </summary>
		int Bottom { get; }
		/// <summary>
		/// The current left virtual coordinate.
		/// </summary>
		int Left { get; }
		/// <summary>
		/// The current right virtual coordinate.
		/// </summary>
		int Right { get; }

		int Width { get; }
		int Height { get; }

		Size Size { get; }
		/// <summary>
		/// SurfaceSize is the full content size, while Size is the visible viewport.
		/// </summary>
		Size SurfaceSize { get; }

		Point Location { get; set; }
		Rectangle Bounds { get; }

		/// <summary>
		/// Setting Center moves Location so the view centres on that point.
		/// </summary>
		Point Center { get; set; }
	}
}
