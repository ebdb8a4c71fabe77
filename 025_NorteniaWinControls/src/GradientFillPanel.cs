/*
 * Paints a panel with a horizontal gradient from StartColor at the left edge to EndColor at the
 * right. The fill is cached in a bitmap the size of the client area. The bitmap is rebuilt
 * whenever either colour changes or the panel resizes, and each paint only copies it, so the
 * gradient is not recomputed on every repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nortenia.WinControls
{

    public class GradientFillPanel : Panel
    {
        private Color startColor;
        private Color endColor;
        private System.ComponentModel.IContainer components = null;
        private Bitmap canvas;

        public GradientFillPanel()
        {
            InitializeComponent();
            // Opaque stops the background from being erased before OnPaint, since the cached
            // bitmap covers the whole client area; together with double buffering this avoids
            // flicker.
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        public Color StartColor
        {
            get { return startColor; }
            set { startColor = value; invalidateCanvas(); }
        }

        public Color EndColor
        {
            get { return endColor; }
            set { endColor = value; invalidateCanvas(); }
        }

        private void invalidateCanvas()
        {
            // A Bitmap cannot be created with a zero width or height, so in that case any existing
            // canvas is kept and nothing is invalidated.
            if (ClientRectangle.Width == 0 ||
                ClientRectangle.Height == 0)
                return;
            if (canvas != null)
                canvas.Dispose();
            canvas = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            using (Graphics g = Graphics.FromImage(canvas))
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, startColor, endColor, LinearGradientMode.Horizontal))
                {
                    g.FillRectangle(brush, ClientRectangle);
                }
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The canvas is still null if no resize or colour change has happened at a usable
            // size, so it is built here on first paint. If the size is still empty it stays null
            // and nothing is drawn.
            if (canvas == null)
            {
                invalidateCanvas();
            }
            if (canvas != null)
            {
                e.Graphics.DrawImage(canvas, ClientRectangle, 0, 0, canvas.Width, canvas.Height, GraphicsUnit.Pixel);
            }
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            invalidateCanvas();
            base.OnResize(e);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (canvas != null))
            {
                canvas.Dispose();
                canvas = null;
            }
            base.Dispose(disposing);
        }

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
