using System.Drawing;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// Parameters for a flood fill.  Allow for much more complex and expandable flood fills, as well as easier to examine
	/// code.
	/// </summary>
	public class FloodFillParams
	{
		/// <summary>
		/// Creates one basic version of this class (most likely will be created by a builder).
		/// </summary>
		/// <param name="pixelProvider"></param>
		/// <param name="pixelAcceptor"></param>
		/// <param name="origin"></param>
		/// <param name="startingRectangle"></param>
		/// <param name="continuationPolicy"></param>
		public FloodFillParams( PixelProvider pixelProvider, PixelAcceptor pixelAcceptor, Point origin,
			Rectangle startingRectangle, IFloodFillContinuationPolicy continuationPolicy )
		{
			// The arguments are stored as given, with no null checks.
			PixelProvider = pixelProvider;
			PixelAcceptor = pixelAcceptor;
			Origin = origin;
			StartingRectangle = startingRectangle;
			Continuation = continuationPolicy;
		}

		public PixelProvider PixelProvider { get; set; }

		public PixelAcceptor PixelAcceptor { get; set; }

		public Point Origin { get; set; }

		public Rectangle StartingRectangle { get; set; }

		/// <summary>
		/// This policy decides pixel by pixel whether the fill continues. A CompositeFloodFill can
		/// be passed here to require several rules at once.
		/// </summary>
		public IFloodFillContinuationPolicy Continuation { get; set; }
	}
}
