using System.Drawing;
using System.Drawing.Imaging;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// Provides an interface for producing pixel colordata even when
	/// the underlying representation is not a simple two-dimensional
	/// array.
	/// </summary>
	public interface PixelProvider
	{
		/// <summary>
		/// Retrieves the <see cref="Color">Color</see> object
		/// at the given point.  If each coordinate freely ranges
		/// over the integer ranges, the point thus need not be
		/// valid; in such cases, <see cref="IsPixelWithinImage" />
		/// can be used to test for safety and
		/// <see cref="Image.GetPixel" /> exceptions can be
		/// avoided if the implementer of this method chooses
		/// not to attempt to return a color for any invalid
		/// point or null in such cases.</summary>
		/// <remarks>This implementation of the method returns
		/// the result of passing the same arguments to
		/// <see cref="Image.GetPixel" /> on
		/// this class's instance of <see cref="Bitmap" />.
		/// This is not meant to imply that implementors
		/// are limited to this behavior - they are free
		/// to implement other behaviors.  And as <see cref="Bitmap" />
		/// derives from <see cref="Image" />, all
		/// <see cref="BitmapData">BitmapData</see>
		/// instances are compatible transparently
		/// with this interface.</remarks>
		Color Get(int x, int y);

		/// <summary>
		/// This property getter provides the number of horizontal pixels
		/// instantiated.  It is provided so that calling code need not
		/// assume any particular upper value for its loop iteration
		/// variables.  As this might well be an expensive call, we
		/// highly urge you to copy this value out to a local variable
		/// if you are going to use it more than once, because neither
		/// the compiler hoisting the member variable out of an inner
		/// loop nor the run-time environment caching its results can
		/// be relied upon.
		/// </summary>
		int Width { get; }

		/// <summary>
		/// This method determines whether the given pixel is part
		/// of the image data stored by this class.  It is useful
		/// for when cases where you question whether a bitmap is
		/// a valid data structure to use for fill or other purposes.
		/// </summary>
		bool IsPixelWithinImage(int x, int y);

		/// <summary>
		/// This property getter provides the number of vertical pixels
		/// instantiated.  It is provided for use by other classes
		/// who need to know how large the bitmap is.
		/// </summary>
		int Height { get; }
	}
}
