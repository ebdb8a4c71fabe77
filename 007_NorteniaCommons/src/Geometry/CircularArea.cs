using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Xml.Serialization;
using Nortenia.Commons.Value;

namespace Nortenia.Commons.Geometry
{
/// <summary>
/// Represents a circular region surrounding an origin at (0,0) with a given radius.
/// </summary>
public class CircularArea : Area
{
    private readonly int radius;

    private List<Rectangle> gridSquares;

    public CircularArea(int radius) 
    {
        this.radius = radius;
        // Capacity is only a presize hint: 4 per accepted square, fewer than 4r².
        this.gridSquares = new List<Rectangle>((int)radius*radius*3);

        this.calcArea();
    }

    /// <summary>
    /// The actual algorithm to determine whether a grid square lies within the area.
    /// </summary>
    private void calcArea()
    {
        // Calculate the grid squares for the UL quadrant only.
        // This will be reflected into grid squares for the remaining quadrants.
        for (int x = 1; x <= this.radius; x++)
        {
            for (int y = 1; y <= this.radius; y++)
            {
                var dist = new Distance(x, y);
                var gridSquareCount = dist.ToGridSquares();
                if (gridSquareCount <= this.radius)
                {
                    //The grid square is supposed to be within the circular area.
                    var pt = new Point(x - 1, y - 1);
                    var sz = new Size(1, 1);
                    var rec = new Rectangle(pt, sz);

                    //Add the UL grid rectangle.
                    gridSquares.Add(rec);

                    //reflect the rectangle into each quadrant
                    gridSquares.Add(GeometricOperations.Reflect(rec, Quadrant.LL));
                    gridSquares.Add(GeometricOperations.Reflect(rec, Quadrant.UL));
                    gridSquares.Add(GeometricOperations.Reflect(rec, Quadrant.UR));
                }
                //else: the grid square is not to be included.
            }
        }
    }

    /// <summary>
    /// Counts squares, and every quadrant adds one copy per accepted square. For example radius 1
    /// gives 4.
    /// </summary>
    public int Size { get { return this.gridSquares.Count; } }

    public bool Contains(int x, int y)
    {
        return Contains(new Point(x, y));
    }

    public bool Contains(Point pt)
    {
        var rec = GetRectangle(pt);
        return Contains(rec);
    }

    public bool Contains(Rectangle r)
    {
        lock (gridSquares)
        {
            // Matches by exact value, so the rectangle must be a unit square at grid coordinates.
            return gridSquares.Contains(r);
        }
    }

    /// <summary>
    /// Calculates which rectangle the pixel lies upon.
    /// </summary>
    public Rectangle GetRectangle(Point pt)
    {
        // A null quadrant means the point is not in any quadrant, and this throws.
        Quadrant quad = Quadrant.FromPoint(pt.X, pt.Y);
        Size size;
        Point loc;

        if (quad == null)
        {
            String message = "The given point (" + pt + ") does not denote a rectangle within a circular region.";
            throw new ArgumentException(message, "pt");
        }

        size = new Size(1, 1);

        // Maps a corner point to the unit square it touches in that quadrant. For example in UR,
        // (3,-2) maps to a square at (2,-2).
        if (quad == Quadrant.UL)
        {
            //The pixel _is_ exactly on a grid square.  Easy.
            loc = pt;
        }
        else if (quad == Quadrant.UR)
        {
            //The pixel lies on a grid square horizontally, but we need to
            //adjust the x value.
            loc = new Point(pt.X - size.Width, pt.Y);
        }
        else if (quad == Quadrant.LR)
        {
            loc = new Point(pt.X - size.Width, pt.Y - size.Height);
        }
        else if (quad == Quadrant.LL)
        {
            loc = new Point(pt.X, pt.Y - size.Height);
        }
        else
        {
            throw new EnumValueOutOfBoundsException(typeof(Quadrant), quad);
        }

        return new Rectangle(loc, size);
    }

    public IEnumerable GridSquares { get { return gridSquares; } }

    public void Offset(int x, int y)
    {
        // A new list replaces the old one, so earlier GridSquares enumerations keep the old
        // positions.
        lock (gridSquares)
        {
            List<Rectangle> newGridSquares = new List<Rectangle>(gridSquares.Count);
            foreach (Rectangle gridSquare in gridSquares)
            {
                Rectangle moved = gridSquare;
                moved.Offset(x, y);
                newGridSquares.Add(moved);
            }
            this.gridSquares = newGridSquares;
        }
    }

    public int GridSquareCount
    {
        get { return gridSquares.Count; }
    }
}
}
