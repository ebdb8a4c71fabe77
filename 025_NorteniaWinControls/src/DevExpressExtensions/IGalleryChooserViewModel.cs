/*
 * Exposes a caption and an observable list of resource galleries for a chooser view to bind to.
 */
using System.Collections.ObjectModel;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public interface IGalleryChooserViewModel
  {
    string ResourceTypeCaption { get; }

    ObservableCollection<ResourceGallery> ResourceGalleries { get; }
  }
}
