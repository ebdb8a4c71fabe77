/*
 * Holds a RibbonGalleryBarItem as an IRibbonGallery; the internal constructor only stores the
 * item.
 */
using DevExpress.XtraBars;

using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public class RibbonGallery : IRibbonGallery
  {
    private RibbonGalleryBarItem m_gallery;

    internal RibbonGallery(RibbonGalleryBarItem gallery)
    {
      m_gallery = gallery;
    }
  }
}
