// Stand-in for the ExtendedDotNET decorated panel (ExtendedDotNET.Controls.Panels.Panel and
// ExtendedDotNET.Controls.BorderStyle), written from the callers in this project: a WinForms Panel
// that paints an optional gradient body, caption bar and border.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ExtendedDotNET.Controls
{
  public enum BorderStyle { Flat }
}

namespace ExtendedDotNET.Controls.Panels
{
  public class Panel : System.Windows.Forms.Panel
  {
    public Panel()
    {
      SetStyle( ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true );
    }

    public bool Border { get; set; }
    public Color BorderColor { get; set; }
    public int BorderWidth { get; set; }
    public ExtendedDotNET.Controls.BorderStyle Style { get; set; }
    public bool Caption { get; set; }
    public string CaptionText { get; set; }
    public int CaptionHeight { get; set; }
    public Color CaptionBeginColor { get; set; }
    public Color CaptionEndColor { get; set; }
    public LinearGradientMode CaptionGradientDirection { get; set; }
    public Color CaptionTextColor { get; set; }
    public StringAlignment CaptionTextAlignment { get; set; }
    public bool TextAntialias { get; set; }
    public Image PanelIcon { get; set; }
    public bool IconVisible { get; set; }
    public Color GradientStart { get; set; }
    public Color GradientEnd { get; set; }
    public LinearGradientMode GradientDirection { get; set; }

    protected override void OnPaintBackground( PaintEventArgs e )
    {
      base.OnPaintBackground( e );
      var bounds = ClientRectangle;
      if( bounds.Width <= 0 || bounds.Height <= 0 )
        return;
      if( GradientStart.A > 0 || GradientEnd.A > 0 )
      {
        using( var brush = new LinearGradientBrush( bounds, GradientStart, GradientEnd, GradientDirection ) )
          e.Graphics.FillRectangle( brush, bounds );
      }
      if( Caption && CaptionHeight > 0 )
      {
        var band = new Rectangle( 0, 0, bounds.Width, CaptionHeight );
        using( var brush = new LinearGradientBrush( band, CaptionBeginColor, CaptionEndColor, CaptionGradientDirection ) )
          e.Graphics.FillRectangle( brush, band );
        int x = 2;
        if( IconVisible && null != PanelIcon )
        {
          e.Graphics.DrawImage( PanelIcon, x, ( CaptionHeight - PanelIcon.Height ) / 2 );
          x += PanelIcon.Width + 2;
        }
        e.Graphics.TextRenderingHint = TextAntialias ? System.Drawing.Text.TextRenderingHint.AntiAlias
                                                     : System.Drawing.Text.TextRenderingHint.SystemDefault;
        using( var brush = new SolidBrush( CaptionTextColor ) )
        using( var format = new StringFormat { Alignment = CaptionTextAlignment, LineAlignment = StringAlignment.Center } )
          e.Graphics.DrawString( CaptionText, Font, brush, new RectangleF( x, 0, band.Width - x, band.Height ), format );
      }
      if( Border && BorderWidth > 0 && BorderColor.A > 0 )
      {
        using( var pen = new Pen( BorderColor, BorderWidth ) { Alignment = PenAlignment.Inset } )
          e.Graphics.DrawRectangle( pen, 0, 0, bounds.Width - 1, bounds.Height - 1 );
      }
    }
  }
}
