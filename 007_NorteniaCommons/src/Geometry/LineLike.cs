/*
 * A Shape defined by its two endpoints, P0 and P1.
 */
using Point = System.Drawing.Point;
using System.Drawing;

namespace Nortenia.Commons.Geometry
{
	public interface LineLike : Shape
	{
		Point P0 { get; }
		Point P1 { get; }
	}
}
