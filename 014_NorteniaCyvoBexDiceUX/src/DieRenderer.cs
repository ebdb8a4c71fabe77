/*
 * Draws die images in a chosen colour scheme. The constructor maps each known die to a
 * DieRenderInfo, and an unknown die falls back to the D2 art with its side count as text. A render
 * tints the greyscale body with the background colour, fits the text into the text area in the
 * foreground colour, and then draws the outline on top. A rolled result shows its display value,
 * and a result that contributes zero, unless it is from DF, also gets the X image drawn over it.
 * The renderer owns a font released through the dispose pattern.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Drawing.Drawing2D;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.DiceUX.Properties;
using Nortenia.CyvoBex.UICommon;

namespace Nortenia.CyvoBex.DiceUX
{
  using Properties;
  public class DieRenderer
    :
        IDisposable
  {
    private Font m_numbersFont;

    /// <summary>
    /// Some dice share art through WithText: DF uses D6, D100 uses D10, D30 uses D20 and D3 uses
    /// D2.
    /// </summary>
    private readonly Dictionary<Die, DieRenderInfo> m_dieRenderInfo = new Dictionary<Die, DieRenderInfo>();

    private bool m_isDisposed;
    private bool m_paintDieValue = true;
    private bool m_blankIfNoResult;

    private readonly TransparentPainter m_transparentPainter = new TransparentPainter( 0.8f );
    private readonly Bitmap m_xoutImage = UIResources.X1;

    public DieRenderer()
    {
      m_numbersFont = FontSelection.Default.GetFont(FontSelection.Context.DieRollGraphics);

      m_dieRenderInfo.Clear();
      // Each text area is x, y, width and height in pixels within that die's body image.
      m_dieRenderInfo[Die.D4] = new DieRenderInfo( new Bitmap( Resources.img_d4_greyscale_64x64 ), new Bitmap( Resources.d4_outline ), "4", new Rectangle( 18,18, 30, 34));
      
      DieRenderInfo d6 = new DieRenderInfo( new Bitmap( Resources.img_d6_greyscale_64x64 ), new Bitmap( Resources.d6_outline ), "6", new Rectangle( 17,16, 30, 29));
      
      m_dieRenderInfo[Die.D6] = d6;
      m_dieRenderInfo[Die.DF] = d6.WithText("F");
      
      m_dieRenderInfo[Die.D8] = new DieRenderInfo( new Bitmap( Resources.img_d8_greyscale_64x64 ), new Bitmap( Resources.d8_outline ), "8", new Rectangle( 21, 21, 24, 23));
      
      DieRenderInfo d10 = new DieRenderInfo( new Bitmap( Resources.img_d10_greyscale_64x64 ), new Bitmap( Resources.d10_outline ), "0", new Rectangle( 21,26, 24, 23));
      
      m_dieRenderInfo[Die.D10] = d10;
      m_dieRenderInfo[Die.D100] = d10.WithText("00");

      m_dieRenderInfo[Die.D12] = new DieRenderInfo( new Bitmap( Resources.img_d12_greyscale_64x64 ), new Bitmap( Resources.d12_outline ), "12", new Rectangle( 21,23, 23, 21));

      DieRenderInfo d20 = new DieRenderInfo( new Bitmap( Resources.img_d20_greyscale_64x64 ), new Bitmap( Resources.d20_outline ), "20", new Rectangle( 23,25, 21, 18));
      
      m_dieRenderInfo[Die.D20] = d20;
      m_dieRenderInfo[Die.D30] = d20.WithText("30");

      DieRenderInfo d2 = new DieRenderInfo( new Bitmap( Resources.img_d2_greyscale_64x64 ), new Bitmap( Resources.img_d2_outline_64x64 ), "2", new Rectangle( 17,17, 30, 30));

      m_dieRenderInfo[Die.D2] = d2;
      m_dieRenderInfo[Die.D3] = d2.WithText("3");
    }

    ~DieRenderer()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The flag makes a second Dispose return early; the font is released on both the explicit and
    /// the finalizer path.
    /// </summary>
    protected virtual void Dispose(bool isDisposing)
    {
      if (m_isDisposed)
      {
        // allow duplicate disposals.
        return;
      }

      m_numbersFont.Dispose();

      m_isDisposed = true;
    }

    public Image GetDieImage(DieResult dieResult, ColorScheme colorScheme )
    {
      // The result's display value replaces the baseline text.
      DieRenderInfo renderInfo = GetRenderInfo(dieResult);

      Image image = GetDieImage(colorScheme, renderInfo);

      lock (this)
      {
        // A zero contribution marks the die with the X overlay; DF results are excluded.
        if (dieResult.Contribution == 0 && dieResult.Die != Die.DF )
        {
          using (Graphics graphics = Graphics.FromImage(image))
          {
            m_transparentPainter.DrawImage(graphics, m_xoutImage, 0, 0);
          }
        }
      }
      return image;
    }

    private DieRenderInfo GetBaselineRenderInfo( Die die )
    {
      if( m_dieRenderInfo.ContainsKey( die ) )
      {
        return m_dieRenderInfo[die];
      }
      else
      {
        // unknown die size so push through D2 with altered face count
        return m_dieRenderInfo[Die.D2].WithText( die.SidesCount.ToString(CultureInfo.InvariantCulture) );
      }
    }

    private DieRenderInfo GetRenderInfo( DieResult result )
    {
      var renderInfo = GetBaselineRenderInfo(result.Die);
      return renderInfo.WithText(result.DisplayValue);
    }

    public Image GetDieImage(Die die, ColorScheme colorScheme )
    {
      // Without a result the baseline text is drawn, such as "20" for a D20.
      return GetDieImage(colorScheme, GetBaselineRenderInfo(die));
    }

    private Image GetDieImage(ColorScheme colorScheme, DieRenderInfo renderInfo)
    {
      // Text is drawn before the outline, so the outline ends up on top of both the tinted body
      // and the text.
      Image result = ColorChanger.TransformColor(renderInfo.DieImage, colorScheme.Background);
      DrawText(result, renderInfo.DieText, colorScheme.Foreground, SystemFonts.SmallCaptionFont, renderInfo.TextArea);
      DrawOutline(result, (Bitmap)renderInfo.DieOutline);
      return result;
    }

    private static void DrawOutline(Image image, Bitmap outlineImage)
    {
      // A missing outline leaves the image as it is.
      if (null == outlineImage) return;
      using( Graphics g = Graphics.FromImage(image) )
      {
        g.DrawImage(outlineImage, 0, 0);
      }
    }

    private static void DrawText( Image image, string text, Color textColor, Font textFont, Rectangle textRegion)
    {
      // Blank text or an empty text area draws nothing.
      if (String.IsNullOrWhiteSpace(text) || textRegion.IsEmpty) return;

      using (Graphics g = Graphics.FromImage(image))
      {
        TextParams parms = new TextParams(textFont, 6, 20, StringAlignment.Center, StringAlignment.Center, StringTrimming.None);
        BestFitTextRenderer.DrawText(g, 1f, textColor, textRegion, text, string.Empty, parms);
      }
    }

    public Size DieImageSize(Die die)
    {
      return GetDieImageSize(die);
    }

    /**
     * The PaintDieValue property responds for controller whether the value 
     * of the die is painted on the die image or not.
     */
    public bool PaintDieValue
    {
      get
      {
        return m_paintDieValue;
      }
      set
      {
        m_paintDieValue = value;
      }
    }

    /**
     * Indicates whether to paint the value after evaluation or not.
     */
    public bool BlankIfNoResult
    {
      get
      {
        return m_blankIfNoResult;
      }
      set
      {
        m_blankIfNoResult = value;
      }
    }

    public Size GetDieImageSize(Die die)
    {
      // The size comes from the baseline body image, so an unknown die reports the D2 image size.
      return GetBaselineRenderInfo(die).DieImage.Size;
    }

    /// <summary>
    /// The constructor builds a new set of images and font, and the initializer then copies only
    /// the two flags.
    /// </summary>
    public DieRenderer Copy()
    {
      return new DieRenderer
             {
               m_blankIfNoResult = m_blankIfNoResult,
               m_paintDieValue = m_paintDieValue
             };
    }
  }
}
