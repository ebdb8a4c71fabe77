using System;

namespace Nortenia.Commons.Geometry
{
  /// <summary>
  /// A point in a GenericGrid. This is an abstract class. <br />
  /// <br />
  /// Note that subclasses should ALWAYS override <code>hashCode</code>
  /// and <code>equals</code>.
  /// </summary>
  [Serializable]
  public abstract class Location : AbstractXYValue
  {
    /// <summary>
    /// Coordinates are handled by AbstractXYValue.
    /// </summary>
    public Location(int x, int y) : base(x, y)
    {
    }
  }
}
