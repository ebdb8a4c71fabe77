using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using Nortenia.Commons.Delegates;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.WindowsNative;
using Nortenia.WinControls;

namespace Nortenia.Surface.View
{
  /// <summary>
  /// Makes the WPF element that shows a surface object. Modules register factories for their own
  /// object types (each returns null for other objects); anything else is shown as its image.
  /// </summary>
  public static class SurfaceElementFactory
  {
    private static readonly List<Func<ISurfaceObject, FrameworkElement>> s_factories = new List<Func<ISurfaceObject, FrameworkElement>>();

    public static void Register( Func<ISurfaceObject, FrameworkElement> factory )
    {
      lock( s_factories ) s_factories.Add( factory );
    }

    public static FrameworkElement CreateElement( ISurfaceObject obj, Form uiThreadForm )
    {
      List<Func<ISurfaceObject, FrameworkElement>> factories;
      lock( s_factories ) factories = new List<Func<ISurfaceObject, FrameworkElement>>( s_factories );
      foreach( var factory in factories )
      {
        var element = factory( obj );
        if( null != element ) return element;
      }
      return CreateImageElement( obj, uiThreadForm );
    }

    /// <summary>
    /// An image of the object's ImageValue that follows the object's image changes; the update is
    /// made on the form's thread.
    /// </summary>
    public static FrameworkElement CreateImageElement( ISurfaceObject obj, Form uiThreadForm )
    {
      var element = new OpaqueClickableImage { Source = LoadImage( obj ), Stretch = Stretch.Fill, Width = obj.Width, Height = obj.Height };
      SurfaceObjectEventHandler update = ( s, e ) => uiThreadForm.InvokeIfRequired( c => element.Source = LoadImage( obj ) );
      obj.ImageChanged += update;
      obj.Invalidated += update;
      obj.RepresentedObjectChanged += update;
      obj.Resized += ( s, e ) => uiThreadForm.InvokeIfRequired( c =>
                                                                  {
                                                                    element.Width = obj.Width;
                                                                    element.Height = obj.Height;
                                                                  } );
      return element;
    }

    private static ImageSource LoadImage( ISurfaceObject obj )
    {
      var bitmap = obj.ImageValue;
      return null == bitmap ? null : GraphicFunctions.LoadBitmap( bitmap );
    }
  }
}
