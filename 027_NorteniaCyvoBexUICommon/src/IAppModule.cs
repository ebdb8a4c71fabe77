using DevExpress.XtraBars.Ribbon;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// One feature module of the application (characters, dice, handouts, maps). The host calls
  /// Initialize on every module, then ConnectToUI on every module, once each per process.
  /// </summary>
  public interface IAppModule
  {
    /// <summary>
    /// Registers persistence, converters and updaters; needs no UI.
    /// </summary>
    void Initialize( IContentStore contentStore, IContentResolver contentResolver, ICyvoBexDAO dao, IMessenger messenger );

    /// <summary>
    /// Wires the module into the main window; must run after Initialize, whose state it reads.
    /// </summary>
    void ConnectToUI( IMDIManager mdiManager, IUIThemeController themeController, RibbonControl ribbonControl, IGame game );
  }
}
