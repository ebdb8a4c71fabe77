/*
 * Names the two movable shape kinds reported by ShapeDescriptor.
 */
namespace Nortenia.Commons.Wpf.Shapes
{
  public enum ShapeEnum
  {
    Rectangle,
    Polygon
  }
}
