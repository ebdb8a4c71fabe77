/*
 * The eight compass points, listed clockwise starting at North.
 */
namespace Nortenia.Commons.Geometry
{
	public enum CardinalDirectionEnum
	{
		North,
		Northeast,
		East,
		Southeast,
		South,
		Southwest,
		West,
		Northwest
	}
}
