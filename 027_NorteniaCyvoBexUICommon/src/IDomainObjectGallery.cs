using System;
using DevExpress.XtraBars;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Value;
using Nortenia.WinControls.DevExpressExtensions;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// A ribbon gallery showing one item per shareable domain object, with a context menu.
  /// </summary>
  public interface IDomainObjectGallery
  {
    GallerySpec GallerySpec { get; }

    event EventHandler<ObjectEventArgs<GalleryItemInfo>> ItemClicked;
    event EventHandler<ObjectEventArgs<GalleryItemInfo>> ItemHovered;

    /// <summary>
    /// The bar items shown when an item is right-clicked.
    /// </summary>
    void SetContextMenuItems( BarItem[] items );

    /// <summary>
    /// The object of the item last right-clicked, or null if none was or it is not a T.
    /// </summary>
    T ExtractFromRightClickedGalleryItem<T>() where T : class, IDomainObject;

    /// <summary>
    /// Returns false, adding nothing, if an item with the same reference is already there.
    /// </summary>
    bool Add( IShareableObject item );

    void Remove( DomainObjectRef objectRef );

    /// <summary>
    /// Returns null if no item has this reference.
    /// </summary>
    GalleryItemInfo FindGalleryItemByRef( DomainObjectRef objectRef );
  }
}
