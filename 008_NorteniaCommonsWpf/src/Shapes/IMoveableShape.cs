/*
 * Common contract of the movable shapes: shape kind, defining points, bounding values, validity
 * and cloning, added to geometry and position support.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Nortenia.Commons.Wpf.Shapes
{
  using Geometry = System.Windows.Media.Geometry;

  public interface IMoveableShape : ISupportGeometry, ISupportPosition, ICloneable
  {
    ShapeEnum ShapeDescriptor { get; }
    Point[] Points { get; }
    double X { get; }
    double Y { get; }
    double Width { get; }
    double Height { get; }

    void SyncGeometry( Geometry shape );

    Point InitialPosition { get; }

    bool IsValid { get; }
  }
}
