using System;

namespace Nortenia.Commons.Geometry
{
	/// <summary>
	/// Immutable integer pair. Two values are equal when they have the same runtime type and the
	/// same coordinates.
	/// </summary>
	[Serializable]
	public abstract class AbstractXYValue : XYValue
	{
		private readonly int m_x;
		private readonly int m_y;

		protected AbstractXYValue(int x, int y)
		{
			m_x = x;
			m_y = y;
		}

		public int X { get { return m_x; } }
		public int Y { get { return m_y; } }

		/// <summary>
		/// Creates a value of the same type as this one.
		/// </summary>
		public abstract XYValue newInstance(int x, int y);

		public override bool Equals(object obj)
		{
			AbstractXYValue other = obj as AbstractXYValue;
			return other != null && other.GetType() == GetType() && other.m_x == m_x && other.m_y == m_y;
		}

		public override int GetHashCode()
		{
			return (m_x * 397) ^ m_y;
		}
	}
}
