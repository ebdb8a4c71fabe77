/*
 * Flattens one stroke into strings and numbers for display in a grid, computing every value once
 * in the constructor; property names are the grid's field names.
 */
using System.Text;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;

namespace Nortenia.CyvoBex.Ink
{
  internal class StrokeDataView
  {
    public string LocalId { get; private set; }
    public string Guid { get; private set; }
    public string Color { get; set; }
    public string PenSize { get; set; }
    public int PointCount { get; set; }
    public string FirstPoint { get; set; }
    public string LastPoint { get; set; }
    public string Bounds { get; set; }
    public string Points { get; set; }
    public Stroke Stroke { get; private set; }

    public StrokeDataView( Stroke stroke )
    {
      Stroke = stroke;
      LocalId = stroke.GetLocalId();
      Guid = stroke.GetGuid();
      Color = stroke.DrawingAttributes.Color.ToString();
      // Formats as width x height, so a pen 2 wide and 3 high shows "2x3".
      PenSize = string.Format("{0}x{1}", stroke.DrawingAttributes.Width, stroke.DrawingAttributes.Height);
      PointCount = stroke.StylusPoints.Count;
      // Reads the first and last stylus points by index; for a one-point stroke both show the same
      // point.
      FirstPoint = PointAsString( stroke.StylusPoints[ 0 ] );
      LastPoint = PointAsString( stroke.StylusPoints[ PointCount - 1 ] );
      Bounds = AsString(stroke.GetBounds());
      
      var builder = new StringBuilder();
      foreach (StylusPoint pt in stroke.StylusPoints)
      {
        builder.AppendLine( PointAsString( pt ) );
      }
      Points = builder.ToString();
    }

    private static string AsString( Rect rect )
    {
      // Gives top-left then size, for example "5,5 / 20x10".
      return string.Format( "{0},{1} / {2}x{3}", rect.X, rect.Y, rect.Width, rect.Height );
    }

    private static string PointAsString( StylusPoint pt )
    {
      // Gives x,y and pressure, for example "10,20 @0.5".
      return string.Format("{0},{1} @{2}", pt.X, pt.Y, pt.PressureFactor );
    }
  }
}
