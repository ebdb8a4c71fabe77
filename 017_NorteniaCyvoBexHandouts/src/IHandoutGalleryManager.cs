using System;
using System.Drawing;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Value;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace Nortenia.CyvoBex.Handouts
{
  /// <summary>
  /// Connects the handout controller and module to the ribbon gallery without tying them to the
  /// ribbon classes.
  /// </summary>
  public interface IHandoutGalleryManager
  {
    /// <summary>
    /// Returns whatever the gallery's Add reports for the item.
    /// </summary>
    bool AddGalleryItem(IShareableObject handout);

    /// <summary>
    /// Gets the size of the images in the gallery.
    /// </summary>
    Size GalleryImageSize { get; }

    /// <summary>
    /// Gets the size of the images in the hover bubble.
    /// </summary>
    Size HoverImageSize { get; }
    /// <summary>
    /// Builds the Handouts page; the commands given stand between the add button and the gallery.
    /// </summary>
    void AddToRibbon(RibbonControl ribbon, params BarItem[] commands);

    IShareableObject FindGalleryItemByRef(DomainObjectRef domainObjectRef);
    void RemoveGalleryItem(DomainObjectRef domainObjectRef);

    /// <summary>
    /// Raised when the user asks to open a handout from the gallery.
    /// </summary>
    event EventHandler<ObjectEventArgs<IShareableObject>> RequestedOpenHandout;
  }
}
