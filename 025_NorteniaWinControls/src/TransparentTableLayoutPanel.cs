/*
 * Imitates transparency by painting what its parent draws behind it into a cached bitmap and using
 * that as its own background. The bitmap is rebuilt when the parent changes, the parent resizes or
 * the panel resizes, and on first paint if it is missing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nortenia.WinControls {
  public class TransparentTableLayoutPanel : TableLayoutPanel {
    private Bitmap canvas = null;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public TransparentTableLayoutPanel() {
      InitializeComponent();
      // Opaque skips the normal background erase, since OnPaint copies the snapshot over the whole
      // client area.
      SetStyle(ControlStyles.Opaque, true);
      SetStyle(ControlStyles.DoubleBuffer, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.UserPaint, true);
    }

    protected override void OnParentChanged(EventArgs e) {
      invalidateCanvas();
      if ( Parent != null )
        Parent.Resize += new EventHandler(Parent_Resize);
      base.OnParentChanged(e);
    }

    private void Parent_Resize(object sender, EventArgs e) {
      invalidateCanvas();
    }

    /// <summary>
    /// Takes an image of whatever is painted behind this control.
    /// </summary>
    private void invalidateCanvas() {
      if ( Parent == null
           || ClientRectangle.Width == 0
           || ClientRectangle.Height == 0 )
        return;
      
      if ( canvas != null ) {
        canvas.Dispose();
        canvas = null;
      }
      canvas = new Bitmap(ClientRectangle.Width, ClientRectangle.Height );
      using(Graphics g = Graphics.FromImage(canvas)) {
        try {
          // Shifting by -Left, -Top makes the parent draw in its own coordinates, so the part
          // under this panel lands at the bitmap origin; the clip rectangle is given in parent
          // coordinates to match. Only the parent's own background and paint are captured, not
          // other child controls.
          g.TranslateTransform(-Left, -Top);
          PaintEventArgs pe = new PaintEventArgs(g, new Rectangle(Left, Top, ClientRectangle.Width, ClientRectangle.Height));
          InvokePaintBackground(Parent, pe);
          InvokePaint(Parent, pe);
        } finally{
          g.ResetTransform();
        }
      }

      Invalidate();
    }

    protected override void OnPaint( PaintEventArgs e )
    {
      // If no usable size or parent was available earlier, the snapshot is taken here. If that
      // still fails, nothing is copied and only the base paint runs.
      if ( canvas == null )
      {
        invalidateCanvas();
      }
      
      if (canvas != null) {
        e.Graphics.DrawImage(canvas, ClientRectangle, 0, 0, canvas.Width, canvas.Height, GraphicsUnit.Pixel); 
      }

      base.OnPaint(e);
    }
    
    protected override void OnResize( EventArgs e )
    {
      invalidateCanvas();
      base.OnResize (e);
    }
    
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary> 
    protected override void Dispose( bool disposing ) {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      if( disposing && canvas != null )
      {
        canvas.Dispose();
        canvas = null;
      }
      base.Dispose( disposing );
    }
  #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
    }
    #endregion
  }
}
