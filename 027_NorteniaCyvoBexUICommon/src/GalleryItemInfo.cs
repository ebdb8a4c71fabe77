using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// The object behind a gallery item, handed out with gallery events.
  /// </summary>
  public class GalleryItemInfo
  {
    private readonly IShareableObject m_shareableObject;

    public GalleryItemInfo( IShareableObject shareableObject )
    {
      m_shareableObject = shareableObject;
    }

    public IShareableObject ShareableObject
    {
      get { return m_shareableObject; }
    }
  }
}
