/*
 * Declares a zone view model with an id, a settable revealed flag beside a ToggleState command,
 * WPF position and bounds, read-only coordinates and size, and a shape that can be cloned.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Nortenia.Commons.Wpf.Shapes;


namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    public interface IZoneViewModel : INotifyPropertyChanged
    {
        bool IsRevealed { get; set; }

        string ZoneId { get; }
        Point Position { get; set; }
        Rect Bounds { get; set; }
        double X { get; }
        double Y { get; }
        double Width { get; }
        double Height { get; }
        Geometry Geometry { get; }
        IMoveableShape Shape { get; }
        ShapeEnum ShapeDescriptor { get; }

        void ToggleState();
        IMoveableShape CloneShape();
    }
}
