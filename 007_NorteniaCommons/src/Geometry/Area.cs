/*
 * A region that tells whether an integer point lies inside it.
 */
namespace Nortenia.Commons.Geometry
{
	public interface Area
	{
		bool Contains(int x, int y);
	}
}
