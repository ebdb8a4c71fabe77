/*
 * Wires character support into the application in two phases. Initialize registers how characters
 * are stored and rebuilt: an IO handler with a converter and a placeholder factory, an updater,
 * and a surface converter for character tokens. It also keeps the content resolver and DAO in
 * fields. ConnectToUI uses those fields, so it must come after Initialize. It builds the character
 * controller, publishes it as CharacterController.Current, registers create and load callbacks
 * with DomainObjectMediator, and registers a factory that turns character token surface objects
 * into WPF elements whose image fill follows the token object's events.
 */
using System;
using System.Drawing;
using Nortenia.CyvoBex.DAO;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces.IO;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.Surface;
using Nortenia.Surface.DAO;
using Nortenia.Surface.View;
using DevExpress.XtraBars.Ribbon;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using MediaBrushes = System.Windows.Media.Brushes;
using CharacterData = Nortenia.CyvoBex.Data.Character.V1.Character;
using Nortenia.Commons.Util;
using Nortenia.WinControls;
using Nortenia.WindowsNative;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Characters
{
  public class CharacterModule : IAppModule
  {
    private readonly TypeUtility m_typeUtility = new TypeUtility( LogName );
    private const string LogName = "Nortenia.CyvoBex.Characters.CharacterModule";

    private ICharacterController m_characterController;
    private IContentResolver m_contentResolver;
    private ICyvoBexDAO m_dao;
    /// <summary>
    /// Form holding the ribbon, set in ConnectToUI; LoadImage routes every fill update through it,
    /// so no token element can load an image before ConnectToUI has run.
    /// </summary>
    private System.Windows.Forms.Form m_form;

    #region IAppModule Members

    public void Initialize(IContentStore contentStore, IContentResolver contentResolver, ICyvoBexDAO dao, IMessenger messenger)
    {
      m_contentResolver = contentResolver;
      m_dao = dao;

      // CharacterConverter maps between the Character domain object and the V1 CharacterData
      // record under CharacterConverter.CurrentNamespaceId, and CreatePlaceholder supplies a
      // Character when only a reference is at hand.
      dao.RegisterHandler( CyvoBexObjectTypeEnum.Character,
                           new DomainObjectIOHandler<Character, CharacterData>(
                             new CharacterConverter( contentResolver ),
                             CharacterConverter.CurrentNamespaceId,
                             CreatePlaceholder ) );

      DomainObjectUpdaterBroker.Default.RegisterUpdater( Character.TypeName, new CharacterUpdater( contentResolver ) );

      // Last and in a method of its own: the token is a WPF surface object, so where its types
      // cannot load only this registration fails, after the character storage above is in place.
      RegisterTokenConverter( contentResolver, dao );
    }

    /// <summary>
    /// NoInlining keeps this body out of Initialize, so the WPF surface types it names are resolved
    /// only when this method itself is compiled.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    private static void RegisterTokenConverter( IContentResolver contentResolver, ICyvoBexDAO dao )
    {
      SurfaceObjectConverter.RegisterCustomConverter( CharacterTokenSurfaceObject.ObjectTypeId, new CharacterTokenSurfaceObjectConverter( contentResolver, dao ) );
    }

    /// <summary>
    /// Builds a Character from nothing but the reference's URI, name and owner.
    /// </summary>
    private static Character CreatePlaceholder( DomainObjectRef objectref )
    {
      return new Character( objectref.URI, objectref.Name, objectref.Owner );
    }

    public void ConnectToUI(IMDIManager mdiManager, IUIThemeController themeController, RibbonControl ribbonControl, IGame game)
    {
      m_form = ribbonControl.FindForm();
      m_characterController = new CharacterController(m_dao, m_contentResolver, game);
      // Stored statically; CharacterPortraitPanel's menu actions reach the controller through
      // CharacterController.Current.
      CharacterController.Current = m_characterController;
      DomainObjectMediator.Register( CyvoBexObjectTypeEnum.Character,
                                    new DomainObjectMediator(
                                      CreateCharacter,
                                      AddCharacterToUX
                                      ) );

      // Comes after m_form and the controller are set, because each element the factory builds
      // calls LoadImage straight away.
      RegisterUIElementFactories();
    }

    private const int AdornmentRadius = 10;
    private static readonly double Sqrt2 = Math.Sqrt( 2 );

    /// <summary>
    /// Takes half of width·√2 minus half of width, projects that gap onto one axis by dividing by
    /// √2, subtracts AdornmentRadius and rounds. For width 100: 70.71 − 50 = 20.71, /√2 = 14.64,
    /// −10 = 4.64, giving 5; for width 20 the result is −7.
    /// </summary>
    private int CalcNumberLabelOffset( int width )
    {
      var sizeMultiplier = Sqrt2;
      var tokenDimension = width * sizeMultiplier;
      var controlHypot = tokenDimension / 2;
      var baseHypot = width / 2d;
      var yIntercept = ( controlHypot - baseHypot );
      //Right triangle angles are 45, thus a^2 + b^2 = c^2, a = b, thus a = c / sqrt(2)
      var legSize = yIntercept / Sqrt2;
      var offset = (int) Math.Round( legSize - AdornmentRadius );
      return offset;
    }

    private FrameworkElement CreateCharacterTokenElement( CharacterTokenSurfaceObject obj )
    {
      var objectSize = obj.Width;
      var controlSize = obj.Height;

      var canvas = new Canvas() {Width = objectSize, Height = controlSize, HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch};
      var tokenBase = new Ellipse()
                        {
                          Width = objectSize,
                          Height = controlSize,
                          Fill = new SolidColorBrush( MediaBrushes.BurlyWood.Color ),
                          Stretch = Stretch.Uniform
                        };
      var tokenImage = new Ellipse() {Width = objectSize, Height = controlSize, Stretch = Stretch.Uniform};

      // Fires once layout applies a new canvas size; both ellipses then take the object's current
      // size and the image is reloaded.
      canvas.SizeChanged += ( e, m ) =>
                            {
                              tokenBase.Width = obj.Width;
                              tokenBase.Height = obj.Height;
                              tokenImage.Width = obj.Width;
                              tokenImage.Height = obj.Height;
                              LoadImage( tokenImage, obj.TokenImage );

                              var offset = CalcNumberLabelOffset( obj.Width );
                            };

      canvas.Children.Add( tokenImage );

      var adornment = new Canvas();
      adornment.Children.Add( canvas );

      LoadImage( tokenImage, obj.TokenImage );

      // Either border property re-reads obj.TokenImage into the fill; all other property names are
      // ignored.
      obj.PropertyChanged += ( sender, args ) =>
                             {
                               if ( args.PropertyName == "BorderThickness" )
                               {
                                 LoadImage( tokenImage, obj.TokenImage );
                               }
                               else if ( args.PropertyName == "BorderColor" )
                               {
                                 LoadImage( tokenImage, obj.TokenImage );
                               }
                             };

      // Resizing the canvas leads on to its SizeChanged handler above, which resizes the ellipses
      // and reloads the image.
      obj.Resized += ( e, m ) =>
                             {
                               canvas.Width = obj.Width;
                               canvas.Height = obj.Height;
                               LoadImage( tokenImage, obj.TokenImage );
                             };

      obj.ImageChanged += ( e, m ) => LoadImage( tokenImage, obj.TokenImage );
      obj.TokenChanged += ( e, m ) => LoadImage( tokenImage, obj.TokenImage );

      return adornment;
    }

    private void RegisterUIElementFactories()
    {
      // Returns null for any surface object that is not a CharacterTokenSurfaceObject, and a new
      // token element otherwise.
      SurfaceElementFactory.Register( ( obj ) =>
                                        {
                                          var objAsCharacter = obj as CharacterTokenSurfaceObject;
                                          if ( null == objAsCharacter ) return null;
                                          return CreateCharacterTokenElement( objAsCharacter );
                                        } );
    }

    private void LoadImage( Ellipse target, Bitmap bmp )
    {
      // A new ImageBrush is built from GraphicFunctions.LoadBitmap of the System.Drawing bitmap on
      // every call.
      m_form.InvokeIfRequired( e =>
      {
        target.Fill = new ImageBrush( GraphicFunctions.LoadBitmap( bmp ) );
      });
    }

    private void AddCharacterToUX(IDomainObject domainObject, bool isInitialLoad)
    {
      // RequireType narrows the mediator's object to Character before the controller loads it.
      var character = m_typeUtility.RequireType<Character>(domainObject);
      m_characterController.LoadCharacter(character);
    }

    private IDomainObject CreateCharacter ()
    {
      return m_characterController.CreateCharacter();
    }

    /// <summary>
    /// Returns false for every object.
    /// </summary>
    public bool CloseObject( IDomainObject domainObject )
    {
      return false;
    }

    #endregion
  }
}
