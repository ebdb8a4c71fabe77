using System.Windows.Media;

namespace Nortenia.Commons.Wpf.Shapes
{
  /// <summary>
  /// Exposes the geometry, including any transform, that describes the shape.
  /// </summary>
  public interface ISupportGeometry
  {
    Geometry Geometry { get; }
  }
}
