/*
 * A named group of image resources with a thumbnail size. The constructor copies the given
 * resources into an ObservableCollection, so later changes to the source sequence are not seen,
 * while changes made through Resources raise collection notifications.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nortenia.Commons.IO;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public class ResourceGallery
  {
    private readonly string m_name;
    private readonly int m_thumbnailSize;
    private readonly ObservableCollection<ImageResource> m_resources;

    public ResourceGallery( string name, int thumbnailSize, IEnumerable<ImageResource> resources )
    {
      m_name = name;
      m_thumbnailSize = thumbnailSize;
      // A null sequence makes the ObservableCollection constructor throw ArgumentNullException.
      m_resources = new ObservableCollection<ImageResource>( resources );
    }

    public string Name
    {
      get { return m_name; }
    }

    public int ThumbnailSize
    {
      get { return m_thumbnailSize; }
    }

    public ObservableCollection<ImageResource> Resources
    {
      get { return m_resources; }
    }
  }
}
