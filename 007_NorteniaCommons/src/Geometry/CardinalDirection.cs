using System;
using System.Drawing;
using System.Xml.Serialization;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Geometry
{
/// <summary>
/// Provides values similar to a Java enumeration.  
/// Represents a direction of travel in one of 8 directions.
/// 
/// In this implementation the X indicates the change in the
/// column number, while the Y coordinate indicates the change
/// to the row number.
/// </summary>
[Serializable]
public class CardinalDirection
{
    public static readonly CardinalDirection NORTH = new CardinalDirection(CardinalDirectionEnum.North, 0, -1);
    public static readonly CardinalDirection NORTHEAST = new CardinalDirection(CardinalDirectionEnum.Northeast, 1, -1);
    public static readonly CardinalDirection EAST = new CardinalDirection(CardinalDirectionEnum.East, 1, 0);
    public static readonly CardinalDirection SOUTHEAST = new CardinalDirection(CardinalDirectionEnum.Southeast, 1, 1);
    public static readonly CardinalDirection SOUTH = new CardinalDirection(CardinalDirectionEnum.South, 0, 1);
    public static readonly CardinalDirection SOUTHWEST = new CardinalDirection(CardinalDirectionEnum.Southwest, -1, 1);
    public static readonly CardinalDirection WEST = new CardinalDirection(CardinalDirectionEnum.West, -1, 0);
    public static readonly CardinalDirection NORTHWEST = new CardinalDirection(CardinalDirectionEnum.Northwest, -1, -1);

    /// <summary>
    /// FromPoints and FromEnum search this array in order.
    /// </summary>
    private static readonly CardinalDirection[] ALL = new CardinalDirection[] { NORTH, NORTHEAST, EAST, SOUTHEAST, SOUTH, SOUTHWEST, WEST, NORTHWEST };
    private static readonly CardinalDirection[] FOUR_WAY = new CardinalDirection[] { NORTH, EAST, SOUTH, WEST };

    private readonly int m_xDir;
    private readonly int m_yDir;
    private readonly CardinalDirectionEnum m_enum;

    private CardinalDirection(CardinalDirectionEnum enumValue, int xDir, int yDir)
    {
        m_enum = enumValue;
        m_xDir = xDir;
        m_yDir = yDir;
    }

    /// <summary>
    /// Much like the FromEnum() method:
    /// Creates a CardinalDirection based on positional values.
    /// </summary>
    public static CardinalDirection FromPoints(Point start, Point end)
    {
        // Only the sign of each difference counts. For example (0,0)→(5,-2) gives NORTHEAST.
        int xStep = NormalizeDirectionComponent(end.X - start.X);
        int yStep = NormalizeDirectionComponent(end.Y - start.Y);

        foreach (var dir in ALL)
        {
            if (xStep == dir.X && yStep == dir.Y)
            {
                return dir;
            }
        }
        // Returns null when start equals end.
        return null;
    }

    private static int NormalizeDirectionComponent(int n)
    {
        return n == 0 ? 0 : n > 0 ? 1 : -1;
    }

    /// <summary>
    /// Values a that are created from a simple enumeration.  
    /// This is similar to  the Java Enumeration stuff: 
    /// given that we start with numeric values 
    /// we can describe it as an index in this way.
    /// Not great but works reasonably well because of the 
    /// nature of the arry.
    /// </summary>
    public static CardinalDirection FromEnum(CardinalDirectionEnum enumValue)
    {
        foreach (var dir in ALL)
        {
            if (dir.m_enum == enumValue)
            {
                return dir;
            }
        }
        // Thrown for any enum value not in ALL.
        throw new ArgumentOutOfRangeException("enumValue", enumValue, "Invalid value for CardinalDirection enumeration.");
    }


    public CardinalDirectionEnum Enum { get { return m_enum; } }

    /// <summary>
    /// Used for serialization purposes...
    /// </summary>
    public static CardinalDirection[] FourWay { get { return FOUR_WAY; } }

    /// <summary>
    /// Used for serialization purposes...
    /// </summary>
    public static CardinalDirection[] EightWay { get { return ALL; } }

    public override String ToString()
    {
        return Name;
    }

    public string Name
    {
        get { return m_enum.ToString(); }
    }

    public int X { get { return m_xDir; } }

    public int Y { get { return m_yDir; } }

    /// <summary>
    /// Returns a new Direction instance on every call.
    /// </summary>
    public Direction Direction { get { return new Direction(m_xDir, m_yDir); } }
}
}
