/*
 * Describes the ink canvas control that a surface drives: its stroke collection, editing mode,
 * eraser and drawing attributes, sizing and transforms. It also carries the WPF ink, selection,
 * focus and mouse events the control raises. Size, Point and Bitmap here are System.Drawing types,
 * since that is the only imported namespace that defines them.
 */
using System;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;

namespace Nortenia.CyvoBex.Ink
{
    public interface IInkCanvasUserControl
    {
        void Resize(Size size);
        StrokeCollection Strokes { get; set; }
        /// <summary>
        /// Set-only, so callers can replace the background image but cannot read it back.
        /// </summary>
        Bitmap BackgroundImage { set; }
        InkCanvasEditingMode EditingMode { get; set; }
        Transform RenderTransform { get; set; }
        Transform LayoutTransform { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        /// <summary>
        /// Kept separate from Width and Height, so the canvas area can be sized apart from the
        /// control.
        /// </summary>
        double InkCanvasWidth { get; set; }
        double InkCanvasHeight { get; set; }
        StylusShape EraserShape { get; set; }
        DrawingAttributes DrawingAttributes { get; set; }
        bool ShowDiagnosticOutline { get; set; }
        event InkCanvasStrokeCollectedEventHandler StrokeCollected;
        event InkCanvasStrokeErasingEventHandler StrokeErasing;
        event System.Windows.RoutedEventHandler StrokeErased;

        event InkCanvasStrokesReplacedEventHandler StrokesReplaced;
        event InkCanvasSelectionChangingEventHandler SelectionChanging;

        event EventHandler SelectionChanged;
        event InkCanvasSelectionEditingEventHandler SelectionResizing;
        event EventHandler SelectionResized;
        event InkCanvasSelectionEditingEventHandler SelectionMoving;
        event EventHandler SelectionMoved;

        event System.Windows.RoutedEventHandler GotFocus;
        event System.Windows.RoutedEventHandler LostFocus;
        event MouseButtonEventHandler MouseDown;
        event MouseButtonEventHandler MouseUp;

        void ApplyViewport(Size surfaceSize, double scale, Point offset);
        void SetScale(double scale, Size surfaceSize);
    }
}
