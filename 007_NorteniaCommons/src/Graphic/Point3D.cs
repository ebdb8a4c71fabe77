using System;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// A surface position; Z is the stacking order.
	/// </summary>
	[Serializable]
	public struct Point3D
	{
		public static readonly Point3D Empty = new Point3D();

		private readonly int m_x;
		private readonly int m_y;
		private readonly int m_z;

		public Point3D(int x, int y, int z)
		{
			m_x = x;
			m_y = y;
			m_z = z;
		}

		public int X { get { return m_x; } }
		public int Y { get { return m_y; } }
		public int Z { get { return m_z; } }
	}
}
