using Nortenia.CommonInterfaces;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// The application-wide services, set once by the start program and read by messages, actions
  /// and modules.
  /// </summary>
  public class ApplicationObjects
  {
    private readonly IMessenger m_messenger;
    private readonly IContentResolver m_contentResolver;
    private readonly UserInterfaceObjects m_userInterfaceObjects;

    public ApplicationObjects( IMessenger messenger, IContentResolver contentResolver, UserInterfaceObjects userInterfaceObjects )
    {
      m_messenger = messenger;
      m_contentResolver = contentResolver;
      m_userInterfaceObjects = userInterfaceObjects;
    }

    /// <summary>
    /// Current is a plain static with no guard. It is null until the start program sets it, and
    /// setting it again replaces the instance for every later reader.
    /// </summary>
    public static ApplicationObjects Current { get; set; }

    public IMessenger Messenger
    {
      get { return m_messenger; }
    }

    public IContentResolver ContentResolver
    {
      get { return m_contentResolver; }
    }

    public UserInterfaceObjects UserInterfaceObjects
    {
      get { return m_userInterfaceObjects; }
    }
  }
}
