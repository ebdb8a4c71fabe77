using System;
using System.Drawing;
using Nortenia.Commons.Geometry;

namespace Nortenia.Commons.Graphic
{
/// <summary>
/// Walks a path from one point to another
/// </summary>
public class PathWalker
{
    public enum Direction
    {
        /// <summary>
        /// From origin to target
        /// </summary>
        Forward = 0,
        /// <summary>
        /// From target to origin
        /// </summary>
        Reverse = 1
    }

    private readonly Point m_origin;
    private readonly Point m_target;
    private Point m_currentPos;
    private readonly int m_directionX;
    private readonly int m_directionY;
    private readonly Point m_advanceX;
    private readonly Point m_advanceY;
    private readonly Point m_advanceDiagonal;

    /// <summary>
    /// Reverse only swaps the two endpoints, so the walk always runs from m_origin to m_target.
    /// </summary>
    public PathWalker(Point origin, Point target, Direction direction)
    {
        if (Direction.Forward == direction)
        {
            m_origin = origin;
            m_target = target;
        }
        else
        {
            m_origin = target;
            m_target = origin;
        }

        m_currentPos = new Point(m_origin.X, m_origin.Y);

        // Each step is -1, 0 or +1 per axis, so every Advance moves exactly one grid square.
        m_directionX = Math.Sign(m_target.X - m_origin.X);
        m_directionY = Math.Sign(m_target.Y - m_origin.Y);

        m_advanceX = new Point(m_directionX, 0);
        m_advanceY = new Point(0, m_directionY);
        m_advanceDiagonal = new Point(m_directionX, m_directionY);
    }

    /// <summary>
    /// Stays true until Advance has landed exactly on the target; the sign-based steps never
    /// overshoot it.
    /// </summary>
    public bool HasNotReachedTarget()
    {
        return !m_currentPos.Equals(m_target);
    }

    /// <summary>
    /// Returns the new position. Once the target is reached it keeps returning the target without
    /// moving.
    /// </summary>
    public Point Advance()
    {
        Point newDir;
        if (m_currentPos.X == m_target.X)
        {
            //The horizontal position is reached: see if we can still advance vertically.
            if (m_currentPos.Y == m_target.Y)
            {
                //Not much else to see.  We reached the end.
                return m_currentPos;
            }

            //Advance vertically
            newDir = m_advanceY;
        }
        else if (m_currentPos.Y == m_target.Y)
        {
            //Can advance horizontally...
            newDir = m_advanceX;
        }
        else
        {
            //Calculate the distance of each possible advance to the target...
            var distNearerX = GeometricOperations.Distance(m_currentPos.X + m_directionX, m_currentPos.Y, m_target.X, m_target.Y);
            var distNearerY = GeometricOperations.Distance(m_currentPos.X, m_currentPos.Y + m_directionY, m_target.X, m_target.Y);
            var distNearerDiagonal = GeometricOperations.Distance(m_currentPos.X + m_directionX, m_currentPos.Y + m_directionY, m_target.X, m_target.Y);

            // Ties go to the diagonal. From (0,0) to (3,1), stepping X gives about 2.24, which is
            // below the diagonal's 2.0? No: the diagonal gives 2.0 and wins.
            if (distNearerX < distNearerDiagonal && distNearerX < distNearerY)
            {
                //That means that travelling horizontally is the preferred way to get closer to the target
                newDir = m_advanceX;
            }
            else if (distNearerY < distNearerX && distNearerY < distNearerDiagonal)
            {
                //There's no closer way of travelling there than just to go vertically
                newDir = m_advanceY;
            }
            else
            {
                //No single-axis step is strictly closer than the diagonal:
                //Hence we just go as close as possible (with our only choice being the diagonal)
                newDir = m_advanceDiagonal;
            }
        }

        // Point is a struct, so Offset changes the stored field in place.
        m_currentPos.Offset(newDir);
        return m_currentPos;
    }
}
}
