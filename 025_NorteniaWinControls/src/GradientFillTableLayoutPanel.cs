using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Nortenia.WinControls
{
  /// <summary>
  /// A TableLayoutPanel with a background color of a gradient fill.
  /// </summary>
  public class GradientFillTableLayoutPanel :
    TableLayoutPanel
  {
    #region Properties
    public Color StartColor
    {
      get
      {
        return this.startColor;
      }
      set
      {
        // Setting a colour does not repaint; the new gradient appears on the next paint.
        this.startColor = value;
      }
    }
    
    public Color EndColor
    {
      get
      {
        return this.endColor;
      }
      set
      {
        this.endColor = value;
      }
    }
    #endregion
    
    #region Constructors
    /// <summary>
    /// Default Constructor.
    /// </summary>
    public GradientFillTableLayoutPanel()
    {
      InitializeComponent();
      
      // The gradient stretches with the width, so the whole area must be repainted on resize.
      SetStyle( ControlStyles.ResizeRedraw, true );
    }
    #endregion
    
    #region Overrides
    protected override void OnPaint( PaintEventArgs e )
    {
      // The gradient is filled before the base paint, so whatever the base draws appears on top.
      Graphics graphics = e.Graphics;
      using( LinearGradientBrush brush = new LinearGradientBrush( this.ClientRectangle, this.startColor, this.endColor, LinearGradientMode.Horizontal ) )
      {
        graphics.FillRectangle( brush, this.ClientRectangle );
      }
      
      base.OnPaint (e);
    }

    
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion 
    
    #region Private Variables
    private Color startColor;
    private Color endColor;
    private System.ComponentModel.IContainer components = null;
    #endregion
    
    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
    #endregion
  }
}
