/*
 * Keeps a set of die images in step with a face and value colour. Each colour change renders every
 * bearer's die through DieRenderer with the value colour as foreground and the face colour as
 * background, gives the image to the bearer, then raises DiceImagesChanged. The constructor
 * renders once, before any handler can be attached.
 */
using System.Collections.Generic;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Dice;
using System.Drawing;

namespace Nortenia.CyvoBex.DiceUX
{
  public class DiceSetRenderer
  {
    private Color m_faceColor;
    private Color m_valueColor;
    private readonly IEnumerable<DieImageSetter> m_imageBearers;
    private readonly DieRenderer m_dieRenderer;

    public event System.EventHandler DiceImagesChanged;

    /**
     * @param faceColor The backgroundColor of dice.
     * @param valueColor The foregroundcolor of the dice.
     */
    public DiceSetRenderer(Color faceColor, Color valueColor, DieRenderer dieRenderer, IEnumerable<DieImageSetter> imageBearers)
    {
      m_faceColor = faceColor;
      m_dieRenderer = dieRenderer;
      m_valueColor = valueColor;
      m_imageBearers = imageBearers;
      ChangeDiceButtonImages();
    }

    public Color FaceColor
    {
      get
      {
        return m_faceColor;
      }
      set
      {
        m_faceColor = value;
        ChangeDiceButtonImages();
      }
    }

    public Color ValueColor
    {
      get
      {
        return m_valueColor;
      }
      set
      {
        m_valueColor = value;
        ChangeDiceButtonImages();
      }
    }

    /// <summary>
    /// The getter builds a new scheme each time; the setter changes both colours before rendering
    /// once, instead of twice as the two single-colour setters would.
    /// </summary>
    public ColorScheme ColorScheme
    {
      get
      {
        return new ColorScheme( m_valueColor, m_faceColor );
      }
      set
      {
        m_valueColor = value.Foreground;
        m_faceColor = value.Background;
        ChangeDiceButtonImages();
      }
    }

    /**
     * Change the ImageBearer buttons that have dice on them so that they
     * will have a die face showing the current dice.
     */
    private void ChangeDiceButtonImages()
    {
      // The bearers sequence is enumerated again on every render.
      foreach( var bearer in m_imageBearers)
      {
        Image image =  m_dieRenderer.GetDieImage( bearer.Die, new ColorScheme( m_valueColor, m_faceColor ) );
        bearer.SetImage( image );
      }
      if( null != DiceImagesChanged ) DiceImagesChanged( this, System.EventArgs.Empty );
    }
  }
}
