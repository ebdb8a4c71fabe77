using System.Drawing;
using System.Windows.Forms;

namespace Nortenia.WinControls
{
  /// <summary>
  /// Label whose text is drawn with a halo of GlowColor by GlowTextRenderer, over a transparent
  /// background.
  /// </summary>
  public class GlowLabel : Label
  {
    private Color m_glowColor = Color.White;

    public GlowLabel()
    {
      SetStyle( ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true );
      BackColor = Color.Transparent;
    }

    public Color GlowColor
    {
      get { return m_glowColor; }
      set
      {
        m_glowColor = value;
        Invalidate();
      }
    }

    protected override void OnPaint( PaintEventArgs e )
    {
      // Empty text draws nothing, and the renderer cannot draw into an empty area.
      if( string.IsNullOrEmpty( Text ) || ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0 )
        return;
      new GlowTextRenderer( ForeColor, m_glowColor, Font ).Render( e.Graphics, ClientRectangle, Text );
    }
  }
}
