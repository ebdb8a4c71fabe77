/*
 * Acceptor that writes one fixed colour to each pixel it is given, plus a factory that binds that
 * colour to whichever BitmapData it receives.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Nortenia.Commons.Graphic
{
/// <summary>
/// A pixel acceptor that sets the pixel to a specific color
/// </summary>
public class SetColorPixelAcceptor : PixelAcceptor
{
    private Color m_color;
    private BitmapData m_targetBitmap;

    public SetColorPixelAcceptor(BitmapData targetBitmap, Color color)
    {
        m_targetBitmap = targetBitmap;
        m_color = color;
    }

    public void Put(int x, int y)
    {
        // PixelUtility.SetPixel skips coordinates outside the bitmap and writes the colour's alpha
        // as well.
        PixelUtility.SetPixel(x, y, m_targetBitmap, m_color);
    }

    public class Factory : PixelAcceptorFactory
    {
        private Color m_color;

        public Factory(Color color)
        {
            m_color = color;
        }

        public PixelAcceptor CreateFrom(BitmapData bmd)
        {
            return new SetColorPixelAcceptor(bmd, m_color);
        }
    }
}
}
