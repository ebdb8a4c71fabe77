using Nortenia.Commons.Geometry;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// Maintains a bitmask of which locations have been encountered, as described.
	/// </summary>
	public class LocationVisitTracker<T> where T : AbstractXYValue
	{
		/// <summary>
		/// Holds one bit per location over width by height, and all bits start unset.
		/// </summary>
		private BitmapMask m_visited;

		public LocationVisitTracker( int width, int height )
		{
			m_visited = new BitmapMask( width, height );
		}

		/// <summary>
		/// Returns true if this position has previously been recorded as visited, false otherwise.
		/// </summary>
		public bool AlreadyVisited( T location )
		{
			return AlreadyVisited( location.X, location.Y );
		}

		/// <summary>
		/// Returns true if this position has previously been recorded as visited, false otherwise.
		/// </summary>
		public bool AlreadyVisited( int x, int y )
		{
			// No range check is done here, so out-of-range reads are left to BitmapMask.
			return m_visited[x, y];
		}

		/// <summary>
		/// Records this position to have been visited.
		/// </summary>
		public void RecordVisit( T location )
		{
			RecordVisit( location.X, location.Y );
		}

		/// <summary>
		/// Records this position to have been visited.
		/// </summary>
		public void RecordVisit( int x, int y )
		{
			// An x or y at or past the size throws, and the message gives the last valid index.
			// With width 100, the message reports 99.
			if( x >= m_visited.Width ) throw new System.IndexOutOfRangeException( string.Format( "x value of {0},{1} is beyond max index ({2}).", x, y, m_visited.Width - 1 ) );
			if( y >= m_visited.Height ) throw new System.IndexOutOfRangeException( string.Format( "y value of {0},{1} is beyond max index ({2}).", x, y, m_visited.Height - 1 ) );
			m_visited[x, y] = true;
		}
	}
}
