using System.Drawing;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// This interface provides the notion of a policy of when to continue
	/// or down the flood fill
	/// </summary>
	public interface IFloodFillContinuationPolicy
	{
		/// <summary>
		/// This method determines whether to continue or stop any
		/// recursive flood filling based on color contrast when walking
		/// pixels.
		/// </summary>
		/// <param name="x">The x value of location to check</param>
		/// <param name="y"></param>
		/// <param name="provider">The pixel provider</param>
		/// <param name="acceptor">the pixel acceptor</param>
		/// <param name="tracker">the tracker of already visited pixels</param>
		/// <returns>true in cases where the pixel at the specified
		/// location is not visited yet (in other words, do not scan an
		/// area we have already filled), and the contrast ratio of the
		/// color object at (x,y) is within the range indicated in the
		/// constructor.</returns>
		bool ShouldFill(int x, int y, PixelProvider provider, PixelAcceptor acceptor, PixelVisitTracker tracker);

		/// <summary>
		/// This method configures the continuation policy such that the
		/// color analysis can focus on the color pixel at the new origin
		/// that is passed in.
		/// </summary>
		void SetOrigin(Point origin, Color originColor);

		/// <summary>
		/// This method resets this instance to an pre-origin/flood
		/// state
		/// </summary>
		void Reset();
	}
}
