using System.Windows.Forms;

namespace Nortenia.WinControls
{
  /// <summary>
  /// Keeps one control placed or shown relative to another as the other moves, resizes or changes
  /// visibility.
  /// </summary>
  public static class LayoutExtensions
  {
    /// <summary>The control's left edge follows the other's right edge.</summary>
    public static void KeepRightOf( this Control control, Control left )
    {
      left.LocationChanged += ( s, e ) => control.Left = left.Right + left.Margin.Right + control.Margin.Left;
      left.SizeChanged += ( s, e ) => control.Left = left.Right + left.Margin.Right + control.Margin.Left;
      control.Left = left.Right + left.Margin.Right + control.Margin.Left;
    }

    /// <summary>The control's left edge follows the other's left edge.</summary>
    public static void KeepAlignedLeftWith( this Control control, Control other )
    {
      other.LocationChanged += ( s, e ) => control.Left = other.Left;
      control.Left = other.Left;
    }

    /// <summary>The control is visible exactly when the other is.</summary>
    public static void KeepVisibleWith( this Control control, Control other )
    {
      other.VisibleChanged += ( s, e ) => control.Visible = other.Visible;
      control.Visible = other.Visible;
    }
  }
}
