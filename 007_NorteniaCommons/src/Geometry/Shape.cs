namespace Nortenia.Commons.Geometry
{
	/// <summary>
	/// The Cross methods test one axis at a time, for whole-number coordinates.
	/// </summary>
	public interface Shape
	{
		/// <summary>
		/// Returns true if this shape has any point on the x coordinate
		/// </summary>
		/// <param name="x"></param>
		/// <returns></returns>
		bool CrossesX(int x);

		/// <summary>
		/// Returns true if this shape has any point on the y coordinate
		/// </summary>
		/// <param name="y"></param>
		/// <returns></returns>
		bool CrossesY(int y);
	}
}
