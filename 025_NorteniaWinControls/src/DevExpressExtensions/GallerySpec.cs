/*
 * Holds the immutable configuration that GalleryManager reads: the ribbon and gallery, the item
 * type passed to the resource store, the normal and hover item sizes, and an optional new-item
 * button with its resource factory. The two-argument constructor leaves the item type null, both
 * sizes zero and no button.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using Nortenia.Commons.IO;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public class GallerySpec
  {
    private readonly RibbonControl m_ribbon;
    private readonly BaseGallery m_gallery;
    private readonly BarButtonItem m_newItemButton;
    private readonly NewItemFunction m_newItemFunction;
    private readonly int m_itemSize;
    private readonly int m_itemHoverSize;
    private readonly string m_itemType;

    public delegate ImageResource NewItemFunction();

    public GallerySpec( RibbonControl ribbon, BaseGallery gallery )
    {
      m_ribbon = ribbon;
      m_gallery = gallery;
    }

    /// <summary>
    /// Sizes come from the gallery's current image heights, so widths are ignored; e.g. ImageSize
    /// 32x32 and HoverImageSize 96x96 give itemSize 32 and itemHoverSize 96.
    /// </summary>
    public GallerySpec( RibbonControl ribbon, BaseGallery gallery, string itemTypeId )
      : this( ribbon, gallery, itemTypeId, gallery.ImageSize.Height, gallery.HoverImageSize.Height, null, null ) {}

    public GallerySpec( RibbonControl ribbon, BaseGallery gallery, string itemType, int itemSize, int itemHoverSize,
                        BarButtonItem newItemButton, NewItemFunction newItemFunction )
    {
      m_ribbon = ribbon;
      m_gallery = gallery;
      m_itemType = itemType;
      m_itemSize = itemSize;
      m_itemHoverSize = itemHoverSize;
      m_newItemButton = newItemButton;
      m_newItemFunction = newItemFunction;
    }

    public RibbonControl Ribbon
    {
      get { return m_ribbon; }
    }

    public BaseGallery Gallery
    {
      get { return m_gallery; }
    }

    public BarButtonItem NewItemButton
    {
      get { return m_newItemButton; }
    }

    public int ItemSize
    {
      get { return m_itemSize; }
    }

    public int ItemHoverSize
    {
      get { return m_itemHoverSize; }
    }

    public string ItemType
    {
      get { return m_itemType; }
    }

    /// <summary>
    /// Returns null when no factory was supplied, which GalleryManager treats as nothing to add.
    /// </summary>
    public ImageResource CallNewItemFunction()
    {
      if( null != m_newItemFunction )
        return m_newItemFunction();
      else return null;
    }
  }
}
