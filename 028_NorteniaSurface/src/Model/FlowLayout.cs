using System;
using System.Drawing;
using Nortenia.Commons.UI;

namespace Nortenia.Surface.Model
{
  /// <summary>
  /// Places objects left to right in rows, starting a new row below the tallest object of the
  /// current one when the next object would pass the right edge.
  /// </summary>
  public class FlowLayout : ILayout
  {
    public const string Name = "Flow";

    public int RowPadding { get; set; }
    public int ColumnPadding { get; set; }
    public int CurrentRowHeight { get; set; }
    public Point NextLocation { get; set; }

    public FlowLayout()
    {
      RowPadding = 10;
      ColumnPadding = 10;
      NextLocation = new Point( ColumnPadding, RowPadding );
    }

    public string LayoutName
    {
      get { return Name; }
    }

    public Point GetPlacement( Size objectSize, Rectangle bounds )
    {
      var next = NextLocation;
      if( next.X + objectSize.Width > bounds.Right && next.X > bounds.Left + ColumnPadding )
      {
        next = new Point( bounds.Left + ColumnPadding, next.Y + CurrentRowHeight + RowPadding );
      }
      return next;
    }

    public void UpdateLastPlacement( Point lastPlacement, Size objectSize )
    {
      if( lastPlacement.Y != NextLocation.Y ) CurrentRowHeight = 0;
      CurrentRowHeight = Math.Max( CurrentRowHeight, objectSize.Height );
      NextLocation = new Point( lastPlacement.X + objectSize.Width + ColumnPadding, lastPlacement.Y );
    }
  }
}
