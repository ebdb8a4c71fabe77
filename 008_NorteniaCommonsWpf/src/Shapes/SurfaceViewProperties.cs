/*
 * Declares an attached Geometry property that any UIElement can carry, registered once in the
 * static constructor, with typed Set and Get accessors.
 */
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
      // Registered under the name "Geometry" with SurfaceViewProperties as owner, matching the
      // accessors.
      GeometryProperty = DependencyProperty.RegisterAttached("Geometry", typeof(Geometry), typeof(SurfaceViewProperties));
    }

    public static void SetGeometry(UIElement element, Geometry value)
    {
      element.SetValue(GeometryProperty, value);
    }

    /// <summary>
    /// Returns null when no geometry was set, the default for a reference-type registration without
    /// metadata.
    /// </summary>
    public static Geometry GetGeometry(UIElement element)
    {
      return (Geometry) element.GetValue(GeometryProperty);
    }
  }
}
