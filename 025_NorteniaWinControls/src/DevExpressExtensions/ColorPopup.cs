using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;

namespace Nortenia.WinControls.DevExpressExtensions
{
  /// <summary>
  /// Fills a popup container with a grid of colour swatches and a "More..." button (the colour
  /// dialog). Picking a colour raises ColorChanged and closes the popup.
  /// </summary>
  public class ColorPopup
  {
    private static readonly Color[] Palette =
      {
        Color.Black, Color.DimGray, Color.Gray, Color.Silver, Color.White, Color.Maroon, Color.Red, Color.OrangeRed,
        Color.Orange, Color.Gold, Color.Yellow, Color.Olive, Color.Green, Color.LimeGreen, Color.Teal, Color.Cyan,
        Color.Navy, Color.Blue, Color.RoyalBlue, Color.Purple, Color.Magenta, Color.SaddleBrown, Color.Tan, Color.Pink
      };

    private const int SwatchSize = 16;
    private readonly PopupControlContainer m_container;

    public delegate void ColorChangedHandler( object sender, Color color );

    public event ColorChangedHandler ColorChanged;

    /// <summary>
    /// The look and feel is kept for the swatches' owner; the plain swatches do not use it.
    /// </summary>
    public ColorPopup( PopupControlContainer container, UserLookAndFeel lookAndFeel )
    {
      m_container = container;
      var grid = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding( 2 ) };
      foreach( var color in Palette )
      {
        var swatch = new Button
                       {
                         BackColor = color,
                         FlatStyle = FlatStyle.Flat,
                         Size = new Size( SwatchSize, SwatchSize ),
                         Margin = new Padding( 1 )
                       };
        var picked = color;
        swatch.Click += ( s, e ) => Pick( picked );
        grid.Controls.Add( swatch );
      }
      var more = new Button { Text = "More...", AutoSize = true };
      more.Click += ( s, e ) => PickFromDialog();
      grid.Controls.Add( more );
      container.Controls.Add( grid );
    }

    private void PickFromDialog()
    {
      m_container.HidePopup();
      using( var dialog = new ColorDialog { FullOpen = true } )
      {
        if( dialog.ShowDialog() == DialogResult.OK )
          Pick( dialog.Color );
      }
    }

    private void Pick( Color color )
    {
      m_container.HidePopup();
      if( null != ColorChanged )
        ColorChanged( this, color );
    }
  }
}
