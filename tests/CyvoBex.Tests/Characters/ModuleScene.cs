using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Castle.DynamicProxy;
using CyvoBex.Tests.Storage;
using DevExpress.XtraBars.Ribbon;
using Nortenia.Commons.Config;
using Nortenia.Commons.UI;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Characters;
using Nortenia.CyvoBex.Handouts;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Config;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Messaging;
using Nortenia.CyvoBex.UICommon;
using Nortenia.MessagingFramework;
using Nortenia.WinControls.DevExpressExtensions;

namespace CyvoBex.Tests.Characters
{
  /// <summary>
  /// What the start program hands the character and handout modules: storage and DAO, a game in
  /// the context broker, a local player, the shown main window (IGamePresentation) holding the
  /// ribbon, and dialogs that answer by themselves (the open-file dialog picks ChosenFile, message
  /// boxes are recorded in Messages).
  /// </summary>
  internal sealed class ModuleScene : IDisposable
  {
    public readonly StorageEnvironment Storage = new StorageEnvironment();
    public readonly Game Game = new Game( Guid.NewGuid().ToString(), "Tomb" );
    public readonly Participant Me = new Participant( new Nortenia.CommonInterfaces.Identity<string>( "me", "Me" ), ParticipantRole.Player, false );
    public readonly MainWindow Window = new MainWindow();
    public readonly RibbonControl Ribbon = new RibbonControl();
    public readonly Messenger Messenger = new Messenger( new UserActionRegistry(), null, null, TimeSpan.FromMinutes( 5 ) );
    public readonly List<string> Messages = new List<string>();
    public string ChosenFile;
    private readonly Participant m_previousParticipant = Participant.LocalParticipant;
    private readonly IDialogFactory m_previousDialogs = DialogUtility.DialogFactory;
    private readonly ApplicationObjects m_previousObjects = ApplicationObjects.Current;

    public ModuleScene()
    {
      Participant.LocalParticipant = Me;
      ContextBroker.Current.Game = Game;
      ContextBroker.Current.SessionContext = new SessionContext( Game );
      DAOBroker.CyvoBexDAO = Storage.Dao;
      ShareableObjectEventChannel.ResetDefault();
      var answers = new Answers( this );
      // Presentation settings (the portrait font) from an empty settings file; nothing else is read.
      File.WriteAllText( Path.Combine( Storage.Dir.Path, "presentation.ini" ), "" );
      answers.Presentation = new PresentationConfig( new FlatConfigSource( new Nini.Config.IniConfigSource( Path.Combine( Storage.Dir.Path, "presentation.ini" ) ) ) );
      ApplicationConfig.Instance = (IApplicationConfig)new ProxyGenerator().CreateInterfaceProxyWithoutTarget( typeof( IApplicationConfig ), answers );
      var dialogs = (IDialogFactory)new ProxyGenerator().CreateInterfaceProxyWithoutTarget( typeof( IDialogFactory ), new[] { typeof( IOpenFileDialog ), typeof( IMessageBox ) }, answers );
      DialogUtility.DialogFactory = dialogs;
      ApplicationObjects.Current = new ApplicationObjects( Messenger, Storage.Resolver, new UserInterfaceObjects( dialogs ) );
      SingletonBroker.SetInstance<IGamePresentation>( Window );
      Window.Controls.Add( Ribbon );
      Window.Show();
      Game.Context.DomainObjectAdded += ( sender, e ) => DomainObjectMediator.AddObjectToUX( e.GetDomainObject(), false );
    }

    /// <summary>
    /// The character module plugged in, and the gallery the controller reports to.
    /// </summary>
    public ICharacterController ConnectCharacters( out DomainObjectGallery gallery )
    {
      DomainObjectUpdaterBroker.Reset();
      var module = new CharacterModule();
      WithoutWpf( () => module.Initialize( Storage.Store, Storage.Resolver, Storage.Dao, Messenger ) );
      WithoutWpf( () => module.ConnectToUI( null, UIThemeController.Instance, Ribbon, Game ) );
      var galleryItem = GalleryUtility.CreateResourceGallery( "characterGallery", "Characters", -1, 18, 42, 150, null );
      CharacterController.Current.CharacterGallery = gallery = new DomainObjectGallery( Ribbon, galleryItem, CyvoBexObjectTypeEnum.Character );
      return CharacterController.Current;
    }

    public void ConnectHandouts()
    {
      var module = new HandoutModule();
      module.Initialize( Storage.Store, Storage.Resolver, Storage.Dao, Messenger );
      module.ConnectToUI( null, UIThemeController.Instance, Ribbon, Game );
    }

    /// <summary>
    /// Runs a module step whose last part sets up the map tokens (WPF). Mono has no WPF, so there
    /// that part fails, after the rest of the step is done.
    /// </summary>
    private static void WithoutWpf( Action step )
    {
      try
      {
        step();
      }
      catch( Exception e ) when( null != Type.GetType( "Mono.Runtime" ) && ( e is TypeLoadException || e is BadImageFormatException || e is FileNotFoundException || e is MissingMemberException ) )
      {
      }
    }

    public T OpenForm<T>() where T : Form
    {
      Application.DoEvents();
      return Application.OpenForms.OfType<T>().LastOrDefault();
    }

    public void Dispose()
    {
      foreach( var form in Application.OpenForms.Cast<Form>().ToArray() )
        form.Dispose();
      SingletonBroker.Clear<IGamePresentation>();
      ApplicationConfig.Instance = null;
      DialogUtility.DialogFactory = m_previousDialogs;
      ApplicationObjects.Current = m_previousObjects;
      Participant.LocalParticipant = m_previousParticipant;
      Storage.Dispose();
    }

    /// <summary>The main window of the program, as modules and dialogs see it.</summary>
    internal sealed class MainWindow : RFXtraForm, IGamePresentation
    {
    }

    /// <summary>
    /// The dialogs' answers (OK with ChosenFile for a file, a record for a message) and the
    /// settings' (Presentation).
    /// </summary>
    private sealed class Answers : IInterceptor
    {
      private readonly ModuleScene m_scene;
      public IPresentationConfig Presentation;

      public Answers( ModuleScene scene ) { m_scene = scene; }

      public void Intercept( IInvocation call )
      {
        string name = call.Method.Name;
        if( name.StartsWith( "Show" ) && name != "ShowDialog" )
          m_scene.Messages.Add( string.Join( "|", call.Arguments ) );
        call.ReturnValue = name.StartsWith( "Create" ) ? call.Proxy
                           : name == "ShowDialog" ? DialogResult.OK
                           : name == "get_FileName" ? m_scene.ChosenFile
                           : name == "get_PresentationConfig" ? Presentation
                           : call.Method.ReturnType.IsValueType && call.Method.ReturnType != typeof( void ) ? Activator.CreateInstance( call.Method.ReturnType ) : null;
      }
    }
  }
}
