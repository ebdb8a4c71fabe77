/*
 * Exposes the Geometry that describes an object's outline.
 */
using System.Windows.Media;

namespace Nortenia.Commons.Wpf.Shapes
{
  using Geometry = System.Windows.Media.Geometry;

  public interface ISupportGeometry
  {
    Geometry Geometry { get; }
  }
}
