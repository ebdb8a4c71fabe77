using System;
using System.Linq;
using System.Windows.Forms;
using CyvoBex.ErrorReporting;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.IO;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Config;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Messaging;
using Nortenia.Messaging.WebSync;
using Nortenia.MessagingFramework;

namespace CyvoBex
{
  /// <summary>
  /// Start program: creates the start-up classes in the order the code needs and sets them going,
  /// then shows the main window.
  /// </summary>
  public static class Program
  {
    [STAThread]
    public static void Main( string[] args )
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault( false );

      AppInfo.SetAppAssembly( typeof(Program).Assembly );
      ProgramHelper helper = new ProgramHelper( AppInfo.Current, new WinFormsDialogFactory() );
      helper.SetupLogging( false, AppInfo.Current );
      IVirtualFileSystem vfs = helper.SetupVirtualFileSystem();

      // The data folder comes first: the settings and the store live under /etdata.
      CyvoBexDataFolder dataFolder = new CyvoBexDataFolder( vfs, new DefaultFileCopier() );
      vfs.AddMappedDir( "/etdata", dataFolder.Current );
      IApplicationConfig appConfig = ApplicationConfig.Instance;

      ErrorReporter errorReporter = new ErrorReporter();
      CommonServicesObjectBroker.ErrorReporter = errorReporter;
      CyvoBexUnhandledExceptionHandler.AttachApp();
      Application.ThreadException += errorReporter.OnUnhandledException;

      LocalDatabase.InitializeDatabase();

      UserActionRegistry registry = new UserActionRegistry();
      Messenger messenger = new Messenger( registry,
                                           new WebSyncMessagingTransportFactory( appConfig.MessagingConfig ),
                                           new MessagingSessionFactory<string>(),
                                           TimeSpan.FromSeconds( appConfig.MessagingConfig.PingIntervalSeconds ) );
      Messenger.Instance = messenger;

      IContentStore contentStore = CyvoBexDAO.CreateContentStore( appConfig, errorReporter );
      ContentRetriever retriever = new ContentRetriever( messenger, contentStore );
      CyvoBexContentResolver resolver = new CyvoBexContentResolver( contentStore, retriever );
      CyvoBexDAO dao = new CyvoBexDAO( contentStore, resolver, retriever, new DefaultDomainObjectEventChannel() );
      DAOBroker.CyvoBexDAO = dao;
      DAOBroker.ResourceStore = new ResourceDAO();

      Participant local = Participant.LocalParticipant;
      IGame game = LoadOrCreateGame( dao );
      ContextBroker.Current.Game = game;
      ContextBroker.Current.SessionContext = new SessionContext( game );
      AutoSaveGameWatcher autoSave = new AutoSaveGameWatcher( dao );
      autoSave.StartWatching( game );

      MainForm mainForm = new MainForm( AppInfo.Current.ProductName + " - " + game.Name );
      ThreadDispatcher.Current = new GuiThreadUtility( mainForm );
      Application.Run( mainForm );

      autoSave.Stop();
      dao.Save( game );
    }

    /// <summary>
    /// The game the last start saved, else a new one, saved at once so the next start finds it.
    /// </summary>
    private static IGame LoadOrCreateGame( CyvoBexDAO dao )
    {
      IGame game = dao.GetList<IGame>( CyvoBexObjectTypeEnum.Campaign )
                      .OrderByDescending( g => dao.GetFile( CyvoBexObjectTypeEnum.Campaign, g.Id ).LastWriteTime )
                      .FirstOrDefault();
      if( null == game )
      {
        game = new Game();
        dao.Save( game );
      }
      return game;
    }
  }
}
