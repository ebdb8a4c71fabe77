using System.Drawing;
using System.Windows.Forms;

namespace Nortenia.WinControls
{
  /// <summary>
  /// Makes a control a drag source: pressing the left button and moving past the system drag
  /// distance asks the getter for the data and, when it gives some, starts DoDragDrop.
  /// </summary>
  public static class DraggableFacet
  {
    public delegate DataObject GetDragDataDelegate();

    public static void Add( Control control, GetDragDataDelegate getDragData, DragDropEffects allowedEffects )
    {
      Rectangle dragBox = Rectangle.Empty;
      control.MouseDown += ( s, e ) =>
        {
          if( e.Button != MouseButtons.Left )
            return;
          var dragSize = SystemInformation.DragSize;
          dragBox = new Rectangle( new Point( e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2 ), dragSize );
        };
      control.MouseUp += ( s, e ) => dragBox = Rectangle.Empty;
      control.MouseMove += ( s, e ) =>
        {
          if( e.Button != MouseButtons.Left || dragBox == Rectangle.Empty || dragBox.Contains( e.X, e.Y ) )
            return;
          dragBox = Rectangle.Empty;
          var data = getDragData();
          if( null != data )
            control.DoDragDrop( data, allowedEffects );
        };
    }

    /// <summary>
    /// The dragged object stored under its type (SetData(typeof(T), value)), or null when the drag
    /// carries none.
    /// </summary>
    public static T ExtractDraggedObject<T>( this DragEventArgs e ) where T : class
    {
      return e.Data.GetData( typeof( T ) ) as T;
    }
  }
}
