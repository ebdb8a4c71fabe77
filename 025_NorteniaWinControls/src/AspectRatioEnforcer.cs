using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nortenia.WinControls
{
  /// <summary>
  /// Keeps a control's client area at the width/height ratio of an exemplar size while the user
  /// drags its edges (WM_SIZING). Other messages are left alone; before an exemplar is given it
  /// does nothing.
  /// </summary>
  public class AspectRatioEnforcer
  {
    private const int WM_SIZING = 0x0214;
    private const int WMSZ_LEFT = 1;
    private const int WMSZ_RIGHT = 2;
    private const int WMSZ_TOP = 3;
    private const int WMSZ_TOPLEFT = 4;
    private const int WMSZ_TOPRIGHT = 5;
    private const int WMSZ_BOTTOM = 6;

    [StructLayout( LayoutKind.Sequential )]
    private struct RECT
    {
      public int Left, Top, Right, Bottom;
    }

    private readonly Control m_control;
    private Size m_exemplar;

    public AspectRatioEnforcer( Control control )
    {
      m_control = control;
    }

    public void SetTargetRatioExemplar( Size exemplar )
    {
      m_exemplar = exemplar;
    }

    /// <summary>
    /// The width that keeps the ratio for the given height; the height itself while no ratio is
    /// set.
    /// </summary>
    public int WidthIfHeightIs( int height )
    {
      if( m_exemplar.Width <= 0 || m_exemplar.Height <= 0 )
        return height;
      return (int)Math.Round( height * (double)m_exemplar.Width / m_exemplar.Height );
    }

    /// <summary>
    /// Rewrites the proposed window rectangle of a WM_SIZING message: dragging a left or right edge
    /// sets the height from the width, dragging the top or bottom edge sets the width from the
    /// height, and a corner sets the height, moving the top edge for the top corners.
    /// </summary>
    public void EnforceAspectRatioOnWindowsSizingMessage( Message m )
    {
      if( m.Msg != WM_SIZING || m.LParam == IntPtr.Zero || m_exemplar.Width <= 0 || m_exemplar.Height <= 0 )
        return;

      var rect = (RECT)Marshal.PtrToStructure( m.LParam, typeof( RECT ) );
      int chromeWidth = m_control.Width - m_control.ClientSize.Width;
      int chromeHeight = m_control.Height - m_control.ClientSize.Height;
      int clientWidth = rect.Right - rect.Left - chromeWidth;
      int clientHeight = rect.Bottom - rect.Top - chromeHeight;
      int edge = m.WParam.ToInt32();

      if( edge == WMSZ_TOP || edge == WMSZ_BOTTOM )
      {
        rect.Right = rect.Left + WidthIfHeightIs( clientHeight ) + chromeWidth;
      }
      else
      {
        int height = (int)Math.Round( clientWidth * (double)m_exemplar.Height / m_exemplar.Width ) + chromeHeight;
        if( edge == WMSZ_TOPLEFT || edge == WMSZ_TOPRIGHT )
          rect.Top = rect.Bottom - height;
        else if( edge == WMSZ_LEFT || edge == WMSZ_RIGHT || edge > WMSZ_BOTTOM )
          rect.Bottom = rect.Top + height;
      }
      Marshal.StructureToPtr( rect, m.LParam, false );
    }
  }
}
