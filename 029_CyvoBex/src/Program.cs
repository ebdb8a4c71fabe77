using System;
using System.Linq;
using System.Windows.Forms;
using CyvoBex.ErrorReporting;
using DevExpress.XtraBars;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.IO;
using Nortenia.Commons.UI;
using Nortenia.Commons.Value;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Characters;
using Nortenia.CyvoBex.Config;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.DiceUX;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Handouts;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Maps;
using Nortenia.CyvoBex.Maps.UI;
using Nortenia.CyvoBex.Messaging;
using Nortenia.CyvoBex.Messaging.Actions;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.Messaging.WebSync;
using Nortenia.MessagingFramework;
using Nortenia.MessagingInterfaces;
using Nortenia.WinControls.DevExpressExtensions;

namespace CyvoBex
{
  /// <summary>
  /// Start program: creates the start-up classes in the order the code needs and sets them going,
  /// then shows the main window. Started with a session topic as its one argument, it joins that
  /// session with the local participant and leaves it on exit.
  /// </summary>
  public static class Program
  {
    private static readonly LogHelper Logger = new LogHelper( "CyvoBex.Program" );

    [STAThread]
    public static void Main( string[] args )
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault( false );

      AppInfo.SetAppAssembly( typeof(Program).Assembly );
      ProgramHelper helper = new ProgramHelper( AppInfo.Current, new WinFormsDialogFactory() );
      helper.SetupLogging( false, AppInfo.Current );
      try
      {
        Start( helper, args );
      }
      catch( Exception e )
      {
        helper.LogAndReportFatalError( e );
      }
    }

    /// <summary>
    /// Everything after logging: an exception that escapes it is a fatal error, written to
    /// fatal.log and shown to the user.
    /// </summary>
    private static void Start( ProgramHelper helper, string[] args )
    {
      IVirtualFileSystem vfs = helper.SetupVirtualFileSystem();

      // The data folder comes first: the settings and the store live under /etdata.
      CyvoBexDataFolder dataFolder = new CyvoBexDataFolder( vfs, new DefaultFileCopier() );
      vfs.AddMappedDir( "/etdata", dataFolder.Current );
      IApplicationConfig appConfig = ApplicationConfig.Instance;

      ErrorReporter errorReporter = new ErrorReporter();
      // Mono has no WPF: the parts that need it are reported and the program goes on without them.
      errorReporter.ContinueAfterError = null != Type.GetType( "Mono.Runtime" );
      CommonServicesObjectBroker.ErrorReporter = errorReporter;
      // The attached handler takes unhandled exceptions of the UI thread and of other threads.
      CyvoBexUnhandledExceptionHandler.AttachApp();

      SignIn( appConfig.UserEssentialsConfig );
      UserActionRegistry registry = new UserActionRegistry();
      RegisterActions( registry );
      Messenger messenger = new Messenger( registry,
                                           new WebSyncMessagingTransportFactory( appConfig.MessagingConfig ),
                                           new MessagingSessionFactory<string>(),
                                           TimeSpan.FromSeconds( appConfig.MessagingConfig.PingIntervalSeconds ) );
      Messenger.Instance = messenger;

      IContentStore contentStore = CyvoBexDAO.CreateContentStore( appConfig, errorReporter );
      ContentRetriever retriever = new ContentRetriever( messenger, contentStore );
      CyvoBexContentResolver resolver = new CyvoBexContentResolver( contentStore, retriever );
      CyvoBexDAO dao = new CyvoBexDAO( contentStore, resolver, retriever, DomainObjectEventChannel.Instance );
      DAOBroker.CyvoBexDAO = dao;
      DAOBroker.ResourceStore = new ResourceDAO();
      ShareableObjectEventChannel.Default.Subscribe( "*", new BroadcastingSharedObjectHandler(
        new SharedObjectActionMessageFactory( ContentActionMessage.ActionName, resolver, dao ), messenger ) );
      ApplicationObjects.Current = new ApplicationObjects( messenger, resolver, new UserInterfaceObjects( new DevExpressDialogFactory() ) );

      IAppModule[] modules = { new CharacterModule(), new DiceModule(), new HandoutModule(), new MapModule() };
      foreach( IAppModule module in modules )
        RunStep( errorReporter, module, () => module.Initialize( contentStore, resolver, dao, messenger ) );

      Participant local = Participant.LocalParticipant;
      IGame game = LoadOrCreateGame( dao );
      // The organizer of the game hosts its session as game master; everyone else joins as a player.
      if( game.AmIHost )
      {
        local.IsHost = true;
        local.Role = ParticipantRole.GM;
      }
      ContextBroker.Current.Game = game;
      ContextBroker.Current.SessionContext = new SessionContext( game );
      ParticipantStatusManager.Current = new ParticipantStatusManager( ContextBroker.Current.SessionContext, local, appConfig );
      AutoSaveGameWatcher autoSave = new AutoSaveGameWatcher( dao );
      autoSave.StartWatching( game );

      MainForm mainForm = new MainForm( AppInfo.Current.ProductName + " - " + game.Name );
      ThreadDispatcher.Current = new GuiThreadUtility( mainForm );
      SingletonBroker.SetInstance<IGamePresentation>( mainForm );
      UIThemeController themeController = UIThemeController.Instance;
      themeController.SetThemeById( game.Context.UIThemeId );
      RulesOfEngagement.Current = RulesOfEngagement.FromString( game.Context.RulesOfEngagement );

      // What may report an error waits for the window, so the report shows over it.
      mainForm.Shown += delegate
      {
        foreach( IAppModule module in modules )
          RunStep( errorReporter, module, () => module.ConnectToUI( mainForm, themeController, mainForm.Ribbon, game ) );
        ConnectCharacterViews( errorReporter, mainForm, themeController, game, dao );
        ConnectMaps( errorReporter, mainForm, game, dao );
        PlaceDiceTools( errorReporter, mainForm );
        ConnectUserActions( game );
        game.Context.DomainObjectAdded += ( sender, e ) => RunStep( errorReporter, e.Name, () =>
          DomainObjectMediator.AddObjectToUX( game.Context.FindDomainObjectById( e.ObjectURI ), false ) );
        // The game's objects, in its context or only kept with it (handouts), reach their galleries.
        foreach( IDomainObject domainObject in game.Context.DomainObjects.Concat( game.DomainObjects ).Distinct().ToList() )
          RunStep( errorReporter, domainObject, () => DomainObjectMediator.AddObjectToUX( domainObject, true ) );
        LocalDatabase.InitializeDatabase();
        if( args.Length > 0 )
        {
          messenger.JoinSession( new SessionParticipationParams( args[0], AppInfo.Current.ProductVersion.ToString(), local.Identity,
                                                                 local.RoleName, local.IsHost, null ), ThreadDispatcher.Current );
        }
        if( null != CharacterController.Current )
          CharacterController.Current.OnJoinComplete();
      };

      Application.Run( mainForm );

      if( args.Length > 0 )
        messenger.LeaveSession();
      autoSave.Stop();
      dao.Save( game );
    }

    /// <summary>
    /// The portrait bar and character gallery that the character controller shows its characters in.
    /// </summary>
    private static void ConnectCharacterViews( ErrorReporter errorReporter, MainForm mainForm, IUIThemeController themeController, IGame game, ICyvoBexDAO dao )
    {
      // Nothing else calls the character mediator's Create: the ribbon's button does.
      BarButtonItem newCharacter = new BarButtonItem { Name = "btnNewCharacter", Caption = "Create Character..." };
      newCharacter.ItemClick += ( sender, e ) => RunStep( errorReporter, "new character", () =>
      {
        Character created = (Character) DomainObjectMediator.RequireFor( CyvoBexObjectTypeEnum.Character ).Create();
        if( null == created )
          return;
        dao.Save( created );
        CharacterController.Current.AddCharacter( created );
      } );
      RunStep( errorReporter, "character views", () =>
      {
        CharacterStatusControlBar bar = new CharacterStatusControlBar { Dock = DockStyle.Top };
        bar.SetGameContext( themeController, game.Context, Participant.LocalParticipant );
        mainForm.Controls.Add( bar );
        bar.BringToFront();
        CharacterController.Current.CharacterStatusBar = bar;
        CharacterController.Current.CharacterGallery = mainForm.AddGallery( "Characters", CyvoBexObjectTypeEnum.Character, newCharacter );
      } );
    }

    /// <summary>
    /// The Maps page: the map ribbon's New Map commands beside a gallery of the game's maps. A map
    /// it asks to open gets its view from the map module; on Mono that failure is reported.
    /// </summary>
    private static void ConnectMaps( ErrorReporter errorReporter, MainForm mainForm, IGame game, ICyvoBexDAO dao )
    {
      RunStep( errorReporter, "maps", () =>
      {
        MapRibbon maps = new MapRibbon( game, dao );
        maps.ShowMapsIn( mainForm.AddGallery( MapUI.str_MapsTab_Caption, CyvoBexObjectTypeEnum.Map, maps.Commands ) );
        maps.RequestedOpenMapPrivate += ( sender, e ) =>
          RunStep( errorReporter, e.Name, () => DomainObjectMediator.AddObjectToUX( e.GetDomainObject(), false ) );
      } );
    }

    /// <summary>
    /// The requests the feature views make of the game and the session, which nothing else handles.
    /// </summary>
    private static void ConnectUserActions( IGame game )
    {
      UserActionChannel.UserActionRequested += ( sender, e ) => e.Object.Exec();
      UserActionChannel.RequestedAddDomainObjectToContext += ( sender, e ) =>
      {
        game.AddDomainObject( e.GetDomainObject(), true );
        ShareableObjectEventChannel.Default.Share( e.ObjectRef, true );
      };
      // A deleted object leaves the table and the game, as the game adds it to both, so the next
      // save no longer holds it.
      UserActionChannel.RequestedDeleteDomainObject += ( sender, e ) =>
      {
        game.Context.RemoveDomainObject( e.Object );
        game.RemoveDomainObject( e.Object );
      };
      UserActionChannel.DomainObjectEdited += ( sender, e ) => new DomainObjectChanged( true, e.DomainObject, e.PropertyChanges ).Exec();
      // The editor has already applied and saved the note changes here, so they are only sent on.
      UserActionChannel.ContentChanged += ( sender, e ) => ApplicationObjects.Current.Messenger.SendMessage( ActionMessageFactory.ToMessage( new ContentChangeMessage( true, e.ObjectRef, e.Changes ) ) );
    }

    /// <summary>
    /// The dice tray with a standard set and the quick-roll box, in the window's bottom strip; the
    /// rolls they make are shown in the status line.
    /// </summary>
    private static void PlaceDiceTools( ErrorReporter errorReporter, MainForm mainForm )
    {
      RunStep( errorReporter, "dice tools", () =>
      {
        DiceTrayPanel tray = new DiceTrayPanel { Dock = DockStyle.Fill };
        DiceRollTextEdit quickRoll = new DiceRollTextEdit { Dock = DockStyle.Left };
        mainForm.DiceStrip.Controls.Add( tray );
        mainForm.DiceStrip.Controls.Add( quickRoll );
        tray.LoadDiceSet( new[] { Die.D4, Die.D6, Die.D8, Die.D10, Die.D12, Die.D20 }
                            .Select( die => new DieInstance( die, DiceDefaults.DefaultDiceColorScheme ) ) );
        EventChannelBroker.ChatEventChannel.DiceRollResultMessageRequested += ( sender, e ) => new DiceRollChatMessage( e.Object ).Exec();
        EventChannelBroker.ChatEventChannel.DiceRollChatReceived += ( sender, e ) => mainForm.ShowStatus( e.Object.Persona.DisplayName + ": " + e.Object.Description );
      } );
    }

    /// <summary>
    /// The actions that messages of the session carry, each under its message name.
    /// </summary>
    public static void RegisterActions( IActionRegistrar registry )
    {
      ParticipantJoined.Register( registry );
      ParticipantLeft.Register( registry );
      PingMessage.Register( registry );
      SyncSessionData.Register( registry );
      ContentChangeMessage.Register( registry );
      DomainObjectChanged.Register( registry );
      ChangeUITheme.Register( registry );
      ChangeParticipantRole.Register( registry );
      ChangeRulesOfEngagement.Register( registry );
      DiceRollChatMessage.Register( registry );
      SurfaceLayerChanged.Register( registry );
    }

    /// <summary>
    /// In place of a sign-in service: the local user is the one the settings name. A first start
    /// gives it a new id, and the system's user name where the settings name none, and saves them.
    /// </summary>
    private static void SignIn( IUserEssentialsConfig user )
    {
      if( string.IsNullOrEmpty( user.UserId ) )
      {
        user.UserId = Guid.NewGuid().ToString();
        user.UserName = user.UserName ?? Environment.UserName;
        user.Save();
      }
      LocalUserProfile.Current = new LocalUserProfile( user.UserName, user.UserId );
    }

    /// <summary>
    /// Runs one start-up step; a failure (on Mono, a part that needs WPF) is reported through the
    /// error reporter without a prompt, and the start goes on with the rest.
    /// </summary>
    private static void RunStep( ErrorReporter errorReporter, object part, Action step )
    {
      try
      {
        step();
      }
      catch( Exception e )
      {
        errorReporter.ReportErrorSilently( e, Logger, "Start-up step for {0} failed.", part );
      }
    }

    /// <summary>
    /// The game the last start saved, else a new one that the local user organizes, saved at once
    /// so the next start finds it.
    /// </summary>
    private static IGame LoadOrCreateGame( CyvoBexDAO dao )
    {
      IGame game = dao.GetList<IGame>( CyvoBexObjectTypeEnum.Campaign )
                      .OrderByDescending( g => dao.GetFile( CyvoBexObjectTypeEnum.Campaign, g.Id ).LastWriteTime )
                      .FirstOrDefault();
      if( null == game )
      {
        game = new Game { Organizer = Participant.LocalParticipant.Identity };
        dao.Save( game );
      }
      return game;
    }
  }
}
