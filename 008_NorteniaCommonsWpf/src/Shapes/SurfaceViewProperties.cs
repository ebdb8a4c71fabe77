using System.Windows;
using System.Windows.Media;

namespace Nortenia.Commons.Wpf.Shapes
{
  using Geometry = System.Windows.Media.Geometry;

  public static class SurfaceViewProperties
  {
    public static readonly DependencyProperty GeometryProperty;

    static SurfaceViewProperties()
    {
      // Registered under the name "Element" with UIElement as owner, which is not the name the
      // accessors suggest.
      GeometryProperty = DependencyProperty.RegisterAttached("Element", typeof(Geometry), typeof(UIElement));
    }

    public static void SetGeometry(UIElement element, Geometry value)
    {
      element.SetValue(GeometryProperty, value);
    }

    public static Geometry GetGeometry(UIElement element)
    {
      return (Geometry) element.GetValue(GeometryProperty);
    }
  }
}
