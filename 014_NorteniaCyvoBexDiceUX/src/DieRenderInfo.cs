/*
 * Holds what is needed to draw one die shape: the greyscale body image, the outline overlay, the
 * face text and the rectangle the text is fitted into. WithText makes a new instance that shares
 * the same image objects and text area but carries other text, which lets several dice reuse one
 * set of art.
 */
using Nortenia.CyvoBex.Dice;

namespace Nortenia.CyvoBex.DiceUX {
  using System.Drawing;

  internal class DieRenderInfo  {
    private Rectangle m_textArea;
    private Image m_dieImage;
    private Image m_dieOutline;
    private string m_dieText;

    private DieRenderInfo() {}

    public DieRenderInfo(Image dieImage, Image dieOutline, string dieText, Rectangle textArea) {
      m_textArea = textArea;
      m_dieImage = dieImage;
      m_dieOutline = dieOutline;
      m_dieText = dieText;
    }

    public Rectangle TextArea {
      get { return m_textArea; }
    }

    public Image DieImage {
      get { return m_dieImage; }
    }

    public Image DieOutline {
      get { return m_dieOutline; }
    }

    public string DieText {
      get { return m_dieText; }
    }

    /// <summary>
    /// The images are shared by reference, not duplicated, so instances made this way draw from the
    /// same bitmaps.
    /// </summary>
    public DieRenderInfo WithText( string dieText ) {
      DieRenderInfo info = new DieRenderInfo();
      info.m_dieImage = m_dieImage;
      info.m_dieOutline = m_dieOutline;
      info.m_textArea = m_textArea;
      info.m_dieText = dieText;
      return info;
    }
  }
}
