using System.Collections.Generic;
using System.Drawing;
using Nortenia.Commons.Geometry;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// This iterator yields a series of tiles surrounding the starting tile.
	/// It provides them using a spiral.
	/// </summary>
	public class SurroundingTileIterator
	{
		private Rectangle m_startingTile;
		private Rectangle m_maxRegion;

		public SurroundingTileIterator( Rectangle startingTile, Rectangle maxRegion )
		{
			m_startingTile = startingTile;
			m_maxRegion = maxRegion;
		}

		/// <summary>
		/// The starting tile is yielded first, even when it lies outside maxRegion.
		/// </summary>
		public IEnumerable<Rectangle> Tiles()
		{
			// We always provide the starting tile
			yield return m_startingTile;

			/*
			 * We are computing the path by creating segments of path as we move outward along the spiral.  Each segment consists
			 * of two values, a direction and number of steps to take in that direction.
			 */
			int stage = 0;
			// Each pass walks one ring further out. Iteration stops after the first ring in which
			// no tile was yielded.
			while( true )
			{
				// The yielded count is so we know when to stop working
				int yieldedCount = 0;
				stage += 1;
				// Ring number stage begins at the corner tile that is stage tiles up and left of
				// the start. For a 10x10 tile at (100,100), ring 1 starts at (90,90).
				var startingPoint = new Point( m_startingTile.Left - ( m_startingTile.Width * stage ),
					m_startingTile.Top - ( m_startingTile.Height * stage ) );
				var testTile = new Rectangle( startingPoint, m_startingTile.Size );

				//We do not test the direct north region for a starting tile so we start with an artificial advance north
				if( m_maxRegion.Contains( testTile ) )
				{
					yieldedCount += 1;
					yield return testTile;
				}

				// Each side of the ring takes 2*stage steps, and north takes one less because the
				// corner was already handled. For ring 1 that is 2+2+2+1 moves plus the corner,
				// which gives the 8 neighbours.
				int pathLength = stage * 2;
				var path = new[]
				           	{
				           		new PathSegment( CardinalDirection.EAST, pathLength ),
				           		new PathSegment( CardinalDirection.SOUTH, pathLength ),
				           		new PathSegment( CardinalDirection.WEST, pathLength ),
				           		new PathSegment( CardinalDirection.NORTH, pathLength - 1 )
				           	};
				foreach( PathSegment ps in path )
				{
					for( int i = 0; i < ps.Steps; i++ )
					{
						testTile = OffsetTile( testTile, ps.Direction );
						// It may happen that a tile wouldn't fit perfectly in the region and therefore wouldn't be
						// permitted.  We'll go ahead and try it anyway since eventually we should get to another region
						// that will fit.
						if( testTile.IntersectsWith( m_maxRegion ) )
						{
							yieldedCount += 1;
							yield return testTile;
						}
					}
				}
				// Nothing worked in the last iteration of the spiral, we're done
				if( yieldedCount <= 0 ) yield break;
			}
		}

		/// <summary>
		/// Creates a new rectangle with the same size but with its top-left position in the new cardinal direction.
		/// </summary>
		/// <param name="tile"></param>
		/// <param name="cardinalDirection"></param>
		/// <returns></returns>
		private static Rectangle OffsetTile( Rectangle tile, CardinalDirection cardinalDirection )
		{
			// Moves by whole tile widths and heights, so every yielded tile stays on the grid of
			// the starting tile.
			int x = tile.Left + ( cardinalDirection.X * tile.Width );
			int y = tile.Top + ( cardinalDirection.Y * tile.Height );
			return new Rectangle(x, y, tile.Width, tile.Height);
		}

		private class PathSegment
		{
			public PathSegment( CardinalDirection direction, int steps )
			{
				m_direction = direction;
				m_steps = steps;
			}

			private readonly CardinalDirection m_direction;
			private readonly int m_steps;

			public CardinalDirection Direction { get { return m_direction; } }
			public int Steps { get { return m_steps; } }

			/// <summary>
			/// For debugging
			/// </summary>
			/// <returns></returns>
			public override string ToString()
			{
				return string.Format( "{0} {1:d}", m_direction, m_steps );
			}
		}
	}
}
