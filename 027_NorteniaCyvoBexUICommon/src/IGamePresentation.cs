using System.Windows.Forms;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// The main game window, registered with SingletonBroker and used as the owner of dialogs.
  /// </summary>
  public interface IGamePresentation : IWin32Window
  {
  }
}
