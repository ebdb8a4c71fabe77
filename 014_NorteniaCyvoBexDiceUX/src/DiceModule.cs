/*
 * Connects dice to the game surface. Initialize registers converters for the die and dice-roll
 * surface object types, keyed by each type's ObjectTypeId. ConnectToUI stores the host form found
 * from the ribbon control, then registers the factories that turn those objects into WPF elements,
 * so the form is set before any factory runs. A die element reloads its bitmap from ImageValue
 * whenever its surface object reports a change. LoadObjectIntoUI declines every domain object.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using DevExpress.XtraBars.Ribbon;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.CyvoBex.UICommon;
using Nortenia.MessagingInterfaces;
using Nortenia.Surface.DAO;
using Nortenia.Surface.View;
using Nortenia.WindowsNative;
using Nortenia.WinControls;
using SurfaceObjectEventArgs = Nortenia.CyvoBex.Interfaces.Surfaces.SurfaceObjectEventArgs;

namespace Nortenia.CyvoBex.DiceUX
{
  public class DiceModule : IAppModule
  {
    private Form m_form;

    public void Initialize(IContentStore contentStore, IContentResolver contentResolver, ICyvoBexDAO dao, IMessenger messenger)
    {
      SurfaceObjectConverter.RegisterCustomConverter(Nortenia.CyvoBex.DiceUX.DieSurfaceObject.ObjectTypeId, new DieSurfaceObjectConverter(contentResolver));
      SurfaceObjectConverter.RegisterCustomConverter(Nortenia.CyvoBex.DiceUX.DiceRollSurfaceObject.ObjectTypeId, new DiceRollSurfaceObjectConverter(contentResolver));
    }

    private void RegisterUIElementFactories()
    {
      // Each factory returns null for objects that are not its own type; the dice-roll image is
      // built with the stored form.
      SurfaceElementFactory.Register(obj => obj is DiceRollSurfaceObject ? (FrameworkElement) SurfaceElementFactory.CreateImageElement(obj, m_form) : null);
      SurfaceElementFactory.Register(obj => obj is DieSurfaceObject ? (FrameworkElement)CreateDieElement(obj) : null);
    }

    private FrameworkElement CreateDieElement(ISurfaceObject surfaceObject)
    {
      // The element starts with the bitmap for the object's current ImageValue.
      OpaqueClickableImage element = new OpaqueClickableImage {Source = (ImageSource)GraphicFunctions.LoadBitmap(surfaceObject.ImageValue)};

      // Changes to the represented object, the image, invalidation and the side shown all lead to
      // the same full reload of ImageValue.
      surfaceObject.RepresentedObjectChanged += (e, i) => UpdateDieImage(element, surfaceObject);
      surfaceObject.ImageChanged += (e, i) => UpdateDieImage(element, surfaceObject);
      surfaceObject.Invalidated += (e, i) => UpdateDieImage(element, surfaceObject);
      surfaceObject.SideShownIndexChanged += (e, i) => UpdateDieImage(element, surfaceObject);

      return element;
    }

    private void UpdateDieImage(Image element, ISurfaceObject surfaceObject)
    {
      // The assignment goes through the stored form's InvokeIfRequired, because the element is a
      // UI object and the surface events may arrive on any thread.
      m_form.InvokeIfRequired(e => element.Source = (ImageSource)GraphicFunctions.LoadBitmap(surfaceObject.ImageValue));
    }

    public void ConnectToUI( IMDIManager mdiManager, IUIThemeController themeController, RibbonControl ribbonControl, IGame game )
    {
      m_form = ribbonControl.FindForm();

      RegisterUIElementFactories();
    }

    public bool LoadObjectIntoUI( IDomainObject domainObject, bool inContext )
    {
      // Returning false for every object means this module never loads a domain object into the UI
      // itself.
      return false;
    }
  }
}
