/*
 * Pairs a die with a callback that receives its rendered image, so a renderer can draw the die and
 * hand the result on without knowing the target.
 */
using Nortenia.CyvoBex.Dice;

namespace Nortenia.CyvoBex.DiceUX
{
  public class DieImageSetter
  {
    public delegate void ImageSetter( System.Drawing.Image image );

    private readonly Die m_die;
    private readonly ImageSetter m_imageSetter;

    public DieImageSetter(Die die, ImageSetter imageSetter)
    {
      m_die = die;
      m_imageSetter = imageSetter;
    }

    public Die Die
    {
      get
      {
        return m_die;
      }
    }

    public void SetImage( System.Drawing.Image image )
    {
      m_imageSetter( image );
    }
  }
}
