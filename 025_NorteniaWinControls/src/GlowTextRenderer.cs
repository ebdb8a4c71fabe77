using System;
using System.Windows.Forms;
using System.Drawing;
using Nortenia.Commons;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Collections;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;

namespace Nortenia.WinControls
{
  /// <summary>
  /// A TextRenderer that draws text with a glow.
  /// There is way too much computation here to make it a
  /// part of anything that redraws.
  /// </summary>
  public class GlowTextRenderer :
  ITextRenderer, ICopyable<ITextRenderer>
  {
    #region Constructors
    /// <summary>
    /// Default Constructor
    /// </summary>
    public GlowTextRenderer()
    {
    }
    
    /// <summary>
    /// A useful constructor
    /// </summary>
    /// <param name="textColor"></param>
    /// <param name="glowColor"></param>
    /// <param name="font"></param>
    public GlowTextRenderer( Color textColor, Color glowColor, Font font )
    {
      m_textColor = textColor;
      m_glowColor = glowColor;
      m_font = font;
    }
    #endregion

    #region Copy Constructor
    /// <summary>
    /// Colours and the ratio are copied. The font is rebuilt from family and size only, so the copy
    /// does not get the source font's style.
    /// </summary>
    public GlowTextRenderer( GlowTextRenderer copy )
    {
      m_textColor = copy.m_textColor;
      m_glowColor = copy.m_glowColor;
      m_glowToTextRatio = copy.m_glowToTextRatio;
    
      // could not get the font's copy constructor to work.
      m_font = new Font( copy.Font.FontFamily, copy.Font.Size );
    }
    #endregion

    #region ITextRenderer Members
    public Color TextColor
    {
      get
      {
        return m_textColor;
      }
      set
      {
        m_textColor = value;
      }
    }
    
    public Color GlowColor
    {
      get
      {
        return m_glowColor;
      }
      set
      {
        m_glowColor = value;
      }
    }
    
    public Font Font
    {
      get
      {
        return m_font;
      }
      set
      {
        m_font = value;
      }
    }

    /// <summary>
    /// The glow to text ratio should be an integer value greater than one.
    /// </summary>
    public int GlowToTextRatio
    {
      get
      {
        return m_glowToTextRatio;
      }
      set
      {
        m_glowToTextRatio = value;
      }
    }
    
    /// <summary>
    /// The glow is drawn into a bitmap shrunk by GlowToTextRatio and then stretched back over the
    /// rectangle, and the stretch is what blurs it. A 200x50 rectangle at ratio 5 gives a 40x10
    /// bitmap.
    /// </summary>
    public void Render( Graphics graphics, Rectangle containingRectangle, string text )
    {
      if( 0 == text.Length ) return;
      float ratio = m_glowToTextRatio * 1.0f;
      int glowWidth = (int) Math.Round( containingRectangle.Width / ratio );
      int glowHeight = (int) Math.Round( containingRectangle.Height / ratio );
      
      // 32bpp ARGB keeps the pixels the glow misses transparent, so the target shows through after
      // the stretch.
      Bitmap glowBitmap = new Bitmap( glowWidth, glowHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
      System.Drawing.Drawing2D.GraphicsPath glowPath = new System.Drawing.Drawing2D.GraphicsPath();

      TextParams textParams = new TextParams( m_font, 6, 72, StringAlignment.Center, StringAlignment.Center, StringTrimming.EllipsisCharacter );
      
      // The point size is chosen between 6 and 72. The rectangle is passed by ref, so the centring
      // below uses whatever this call leaves in it.
      Nortenia.Commons.UI.BestFitTextRenderer.RenderingParams selectedParams = Nortenia.Commons.UI.BestFitTextRenderer.selectRenderingParams( graphics, 1.0f, text, text.Substring(0,1), ref containingRectangle, textParams );
      
      // This centres the rendered block. With width 200, rendered width 150 and Left 10, xOff is
      // 35.
      int xOff = (int) Math.Round( ( containingRectangle.Width - selectedParams.RenderedSize.Width ) / 2.0f ) + containingRectangle.Left;
      int yOff = (int) Math.Round( ( containingRectangle.Height - selectedParams.RenderedSize.Height ) / 2.0f ) + containingRectangle.Top;
      
      Point p = new Point(xOff,yOff);
      
      // The path is in full-size target coordinates and serves both the scaled glow and the final
      // fill.
      glowPath.AddString( selectedParams.SelectedText, textParams.Font.FontFamily, (int) textParams.Font.Style, selectedParams.SelectedPointSize, p, StringFormat.GenericTypographic );

      // draw the glow and fill rectangle onto a temporary smaller bitmap
      using( Graphics g = Graphics.FromImage( glowBitmap ) )
      {
        using( Pen pen = new Pen( m_glowColor ) )
        {
          // The transform scales the pen as well. Width 3 at ratio 5 becomes 0.6 bitmap pixels,
          // which widens the glow past the glyph fill.
          pen.Width = (float)(3);
          using( Brush brush = new SolidBrush( m_glowColor ) )
          {
            // Scales the full-size path by 1/ratio so it fits the small bitmap, with a shift of a
            // fraction of a pixel.
            System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix( 1/(float)m_glowToTextRatio, 0.0f, 0.0f, 1/(float)m_glowToTextRatio, -1/(float)m_glowToTextRatio, -1/(float)m_glowToTextRatio );
      
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.Transform = m;
            
            g.DrawPath( pen, glowPath );
            g.FillPath( brush, glowPath );
          }
        }
      }

      graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
      
      graphics.DrawImage( glowBitmap, containingRectangle, 0, 0, glowBitmap.Width, glowBitmap.Height, GraphicsUnit.Pixel );

      // Filled last so the text sits on top of the stretched glow.
      using( Brush textBrush = new SolidBrush( m_textColor ) )
      {
        graphics.FillPath( textBrush, glowPath );
      }

      // delete path
      glowPath.Dispose();
    }
    #endregion

    #region ICopyable<ITextRenderer> Members
    public ITextRenderer Copy()
    {
      return new GlowTextRenderer( this );
    }
    #endregion

    #region Private Variables
    private Color m_textColor = Color.Black;
    private Color m_glowColor = Color.LightGray;
    private Font m_font = new Font(FontFamily.GenericSansSerif, 9);

    private int m_glowToTextRatio = 5;
    #endregion

  }
}
