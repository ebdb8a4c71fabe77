/*
 * Turns the cells of a BitmapMask that equal a chosen value into rectangles. The mask is scanned
 * column by column, top to bottom; each unbroken vertical run of matching cells becomes a one-wide
 * rectangle, and AddRectangle merges it into an earlier rectangle it continues. Run state lives in
 * fields, so each call works on a fresh instance.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Nortenia.Commons.Graphic
{
/// <summary>
/// Converts a collection of pixel values into a series of regions.
/// </summary>
public class RectangleExtractor
{
    private int m_regionWidth;
    private int m_regionHeight;
    private List<Rectangle> m_rectangles = new List<Rectangle>();
    private bool m_inVisibleRegion = false;
    private Point m_startRegion = Point.Empty;

    private RectangleExtractor() { }

    public static List<Rectangle> ExtractRectangles(BitmapMask mask, bool matchingValue)
    {
        return new RectangleExtractor().DoExtractRectangles(mask, matchingValue);
    }

    private List<Rectangle> DoExtractRectangles(BitmapMask mask, bool matchingValue)
    {
        for (int x = 0; x < mask.Width; x++)
        {
            for (int y = 0; y < mask.Height; y++)
            {
                // A matching cell opens a run, a non-matching cell closes the open run, and each
                // further matching cell lengthens it by one.
                if (mask[x, y] == matchingValue && !m_inVisibleRegion)
                {
                    StartRectangle(x, y);
                }
                else if (mask[x, y] != matchingValue && m_inVisibleRegion)
                {
                    FinishRectangle(m_startRegion.X, m_startRegion.Y, m_regionWidth, m_regionHeight);
                }
                else if (mask[x, y] == matchingValue && m_inVisibleRegion)
                {
                    ++m_regionHeight;
                }
            }
            // The open run is closed at the end of each column so that no run spans two columns.
            if (m_inVisibleRegion)
            {
                FinishRectangle(m_startRegion.X, m_startRegion.Y, m_regionWidth, m_regionHeight);
            }
        }

        return m_rectangles;
    }

    private void FinishRectangle(int x, int y, int width, int height)
    {
        AddRectangle(x, y, width, height);
        m_inVisibleRegion = false;
        m_startRegion = Point.Empty;
        m_regionWidth = 0;
        m_regionHeight = 0;
    }

    private void StartRectangle(int x, int y)
    {
        m_startRegion.X = x;
        m_startRegion.Y = y;
        m_inVisibleRegion = true;
        m_regionWidth = 1;
        m_regionHeight = 1;
    }

    private void AddRectangle(int x, int y, int width, int height)
    {
        Rectangle matchingRec = Rectangle.Empty;

        foreach (Rectangle r in m_rectangles)
        {
            //Check whether they can be merged
            if (r.X + r.Width == x && r.Y == y && r.Height == height)
            {
                //The new rectangle can be merged with an existing one.
                width += r.Width;
                // Only the first rectangle that fits is merged: runs (0,2,1,3) and then (1,2,1,3)
                // pass the first test, since 0 + 1 = 1 with equal Y and height, and become
                // (0,2,2,3).
                matchingRec = r;
                break;
            }
            else if (r.Y + r.Height == y && r.X == x && r.Width == width)
            {
                height += r.Height;
                matchingRec = r;
                break;
            }
        }

        //When there's a matching rectangle, move the top left to where the previous 
        //rectangle was and make it's width and height larger.
        if (!matchingRec.IsEmpty)
        {
            x = matchingRec.X;
            y = matchingRec.Y;
            // The old rectangle is removed by value and replaced by the enlarged one, so a merged
            // area is not kept twice.
            m_rectangles.Remove(matchingRec);
        }

        Rectangle finalRec = new Rectangle(x, y, width, height);
        m_rectangles.Add(finalRec);
    }
}
}
