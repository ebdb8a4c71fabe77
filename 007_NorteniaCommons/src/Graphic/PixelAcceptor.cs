using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// Provides an interface for accepting data from
	/// pixel processing - used to write flood-fill data in <see cref="BitmapFillingWalker" />,
	/// for instance.
	/// </summary>
	public interface PixelAcceptor
	{
		/// <summary>
		/// Records a single point's worth of information.  The parameters must uniquely
		/// identify a point in some 2-D space that has the same dimensions as (or at least
		/// as large dimensions as) the intended <see cref="PixelProvider" />,
		/// coordinates run from (0,0) in the upper left to (Width, Height) in the lower right,
		/// with x increasing along each scan line from left to right and y increasing first
		/// down each line from top to bottom and then from line to its successor.
		/// </summary>
		/// <param name="x">The X coordinate of the point in question, with
		/// 0 being the left edge and an implementation-dependent upper value at
		/// the right edge.</param>
		/// <param name="y">The Y coordinate of the point in question, with
		/// 0 being the top edge and an implementation-specific upper value at
		/// the bottom of the image.  In practice, calling code will usually
		/// look something like a  nested pair of for-loops and not operate
		/// outside <see cref="Rectangle.Width">the width</see> and
		/// <see cref="Rectangle.Height">and height</see> of the image well known
		/// by the <see cref="PixelProvider" />, so an exception isn't necessarily
		/// the proper failure mode in the event that the parameters don't correspond
		/// to a point in intended space.  Implementors can opt not to check
		/// both parameters - in one extreme, accepting only x and in another, accepting
		/// none at all - but the implementor should not assume that it can do so,
		/// and should behave sanely if it is presented with an invalid coordinate
		/// pair.</param>
		void Put(int x, int y);
	}

	/// <summary>
	/// Provides an interface for producing pixel colordata even when
	/// the underlying representation is not a simple two-dimensional
	/// array.
	/// </summary>
	public interface PixelAcceptorFactory
	{
		/// <summary>
		/// Returns a reader for the locked bitmap data corresponding to the
		/// <see cref="Bitmap" /> loaded with <see cref="BitmapVisitingWalker.WalkPixels" />.
		/// The locking status of the returned data is unspecified, it may or may
		/// not be locked, and so if you intend to subsequently lock the resulting
		/// <see cref="BitmapData" /> instance, you must state its locking status in
		/// <see cref="BitmapVisitingWalker.WalkPixels" /> and set the bitmap to
		/// the appropriate locking status before initiating the pixel walk both
		/// to get accurate results and prevent an exception.
		/// </summary>
		/// <param name="bmd">The bitmap data to provide acceptors for.</param>
		/// <returns>A new <see cref="PixelAcceptor" /> instance that writes to the bitmap
		/// data given.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:MarkMembersAsStatic", Justification = "Only useful at runtime of calling code.")]
		PixelAcceptor CreateFrom(BitmapData bmd);
	}
}
