/*
 * Holds the dialog factory given to the constructor and hands it out read-only.
 */
using Nortenia.Commons.UI;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// The UI services of ApplicationObjects.
  /// </summary>
  public class UserInterfaceObjects
  {
    private readonly IDialogFactory m_dialogFactory;

    public UserInterfaceObjects( IDialogFactory dialogFactory )
    {
      m_dialogFactory = dialogFactory;
    }

    public IDialogFactory DialogFactory
    {
      get { return m_dialogFactory; }
    }
  }
}
