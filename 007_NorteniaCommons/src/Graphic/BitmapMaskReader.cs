using System.Drawing;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// This interface is implemented by classes that provide
	/// an image intensity or "mask" data for further graphics
	/// processing.
	/// </summary>
	interface BitmapMaskReader
	{

		/// <summary>
		/// returns the width of the underlying bitmap, in pixels
		/// </summary>
		int Width { get; }

		/// <summary>
		/// returns the height of the underlying bitmap, in pixels
		/// </summary>
		int Height { get; }

		/// <summary>
		/// Returns the mask value at the indicated point
		/// </summary>
		bool this[int x, int y] { get; }

		/// <summary>
		/// The size getter creates a new size object from the
		/// dimensions, but in addition to being less efficient
		/// than either dimension getter, this is a problem for
		/// systems with .NET framework versions older than 2.0,
		/// so if you need efficiency or backward compatibility,
		/// use <see cref="BitmapMaskReader.Width" /> and <see cref="BitmapMaskReader.Height" /> instead.
		/// </summary>
		Size Size { get; }

		/// <summary>
		/// Returns the mask value for the specfied point.  Behaves the same as
		/// <see cref="BitmapMaskReader.Item">the index-value-returning property</see>,
		/// but is expressed as a method for callers who need to zero in either on
		/// <see cref="BitmapMaskReader" />s or code that's expecting
		/// a method call expression.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		bool IsMasked(int x, int y);

		/// <summary>
		/// Returns true if the given point and expected amount of
		/// surrounding mask data is set.  This determines whether the
		/// given point has the given mask value, and then walks out two
		/// lays by default (which is about the minimum you would use in
		/// practice).  For progressively higher values, this method both
		/// slows and requires more surrounding pixels to match.
		/// </summary>
		bool IsMaskedOrSurrounded(int x, int y, bool maskValue, int numberToSurround);
	}
}
