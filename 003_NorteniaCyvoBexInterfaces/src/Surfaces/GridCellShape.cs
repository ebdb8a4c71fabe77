/*
 * Shapes a surface grid cell can take: square or hexagonal.
 */
namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
	public enum GridCellShape
	{
		Square,
		Hex
	}
}
