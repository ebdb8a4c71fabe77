using System;
using System.Drawing;
using Nortenia.Commons.Geometry;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// Walks along a line defined by one origin and a target in steps of +-1 in each direction.
	/// </summary>
	public class LineWalker
	{
		public enum Direction
		{
			Forward,
			Reverse
		}

		private readonly Point m_origin;
		private readonly Point m_target;
		private Point m_currentPos;
		private readonly int m_directionX;
		private readonly int m_directionY;
		private readonly Point m_advanceX;
		private readonly Point m_advanceY;
		private readonly Point m_advanceDiagonal;
		private readonly double m_slope;

		/// <summary>
		/// Reverse swaps the endpoints, so the walk starts at target and finishes at origin.
		/// </summary>
		public LineWalker( Point origin, Point target, Direction direction )
		{
			if ( Direction.Forward == direction )
			{
				m_origin = origin;
				m_target = target;
			}
			else
			{
				m_origin = target;
				m_target = origin;
			}
			m_currentPos = new Point( m_origin.X, m_origin.Y );
			// Math.Sign limits each step to -1, 0 or 1 per axis. From (5,5) to (2,9), directionX
			// is -1 and directionY is 1.
			m_directionX = Math.Sign( m_target.X - m_origin.X );
			m_directionY = Math.Sign( m_target.Y - m_origin.Y );
			m_advanceX = new Point( m_directionX, 0 );
			m_advanceY = new Point( 0, m_directionY );
			m_advanceDiagonal = new Point( m_directionX, m_directionY );
			// This is the slope of the whole line. Each step picks the candidate whose slope from
			// the origin is nearest to it.
			m_slope = GeometricOperations.Slope( m_origin, m_target );
		}

		public bool HasNotReachedTarget()
		{
			return !m_currentPos.Equals( m_target );
		}

		/// <summary>
		/// Walk along the line one additional step.
		/// 
		/// Use HasNotReachedTarget() in conjunction with this method to get full series of steps along line.
		/// </summary>
		/// <returns></returns>
		public Point Advance()
		{
			Point lastPass;
			// Once one coordinate equals the target's, only the other axis moves, so neither axis
			// passes the target.
			if ( m_currentPos.X == m_target.X )
			{
				if ( m_currentPos.Y == m_target.Y )
				{
					// At the target, Advance returns the same point, so extra calls do not move
					// the position.
					return m_currentPos;
				}
				lastPass = m_advanceY;
			}
			else if ( m_currentPos.Y == m_target.Y )
			{
				lastPass = m_advanceX;
			}
			else
			{
				// See http://mathworld.wolfram.com/Point-LineDistance2-Dimensional.html
				// We want to determine which point out of x+1,y ; x,y+1 ; or x+1,y+1 is closest to the line
				double distanceOfXPlus1 = Math.Abs( m_slope -
					GeometricOperations.Slope( m_origin.X, m_origin.Y, m_currentPos.X + m_directionX, m_currentPos.Y ) );
				double distanceOfYPlus1 = Math.Abs( m_slope -
					GeometricOperations.Slope( m_origin.X, m_origin.Y, m_currentPos.X, m_currentPos.Y + m_directionY ) );
				double distanceOfDiagonalPlus1 = Math.Abs( m_slope -
					GeometricOperations.Slope( m_origin.X, m_origin.Y, m_currentPos.X + m_directionX,
						m_currentPos.Y + m_directionY ) );
				// The comparisons are strict, so any tie falls through to the diagonal step.
				if ( distanceOfXPlus1 < distanceOfYPlus1 && distanceOfXPlus1 < distanceOfDiagonalPlus1 )
				{
					// x + 1 is closest, so we advance the current position one step along x
					lastPass = m_advanceX;
				}
				else if ( distanceOfYPlus1 < distanceOfXPlus1 && distanceOfYPlus1 < distanceOfDiagonalPlus1 )
				{
					lastPass = m_advanceY;
				}
				else
				{
					lastPass = m_advanceDiagonal;
				}
			}
			// m_currentPos is a non-readonly struct field, so Offset updates the stored position
			// rather than a copy.
			m_currentPos.Offset( lastPass );

			return m_currentPos;
		}
	}
}
