/*
 * A read-only pair of integer X and Y coordinates.
 */
namespace Nortenia.Commons.Geometry
{
	public interface XYValue
	{
		int X { get; }
		int Y { get; }
	}
}
