/*
 * Factory whose CreateFrom ignores the BitmapData and hands back the acceptor given to the
 * constructor, so every call shares one instance.
 */
using System.Drawing.Imaging;

namespace Nortenia.Commons.Graphic
{
/// <summary>
/// Always returns the same pixel acceptor
/// </summary>
public class ConstantPixelAcceptorFactory : PixelAcceptorFactory
{
    private PixelAcceptor m_pixelAcceptor;

    public ConstantPixelAcceptorFactory(PixelAcceptor acceptor)
    {
        m_pixelAcceptor = acceptor;
    }

    public PixelAcceptor CreateFrom(BitmapData bmd)
    {
        return m_pixelAcceptor;
    }
}
}
