/*
 * Registers two attached properties, an ImageSource named Image and a string named NullText, that
 * any DependencyObject can carry. Static Get and Set accessors follow the WPF attached-property
 * pattern, so XAML can set them as DependencyProperties.Image and DependencyProperties.NullText.
 * Neither property has a default other than null.
 */
using System.Windows;
using System.Windows.Media;

namespace Nortenia.Commons.Wpf
{
  public class DependencyProperties
  {
    /// <summary>
    /// Owned by this class and typed ImageSource. FrameworkPropertyMetadata without options means a
    /// change triggers no layout pass and is not inherited by child elements.
    /// </summary>
    public static readonly DependencyProperty ImageProperty = DependencyProperty.RegisterAttached("Image",
                                                                                                   typeof(
                                                                                                     ImageSource),
                                                                                                   typeof(
                                                                                                     DependencyProperties
                                                                                                     ),
                                                                                                   new
                                                                                                     FrameworkPropertyMetadata
                                                                                                     (null));

    /// <summary>
    /// Same pattern for a string; an element with nothing set returns null from GetNullText.
    /// </summary>
    public static readonly DependencyProperty NullTextProperty = DependencyProperty.RegisterAttached("NullText",
                                                                                                     typeof(string),
                                                                                                     typeof(
                                                                                                       DependencyProperties
                                                                                                       ),
                                                                                                     new
                                                                                                       FrameworkPropertyMetadata
                                                                                                       (null));

    /// <summary>
    /// Values stored through SetImage pass WPF's type check against ImageSource, so this cast holds
    /// for them; a null obj throws.
    /// </summary>
    public static ImageSource GetImage( DependencyObject obj )
    {
      return (ImageSource) obj.GetValue( ImageProperty );
    }

    /// <summary>
    /// WPF rejects a value whose type does not match the registered ImageSource type.
    /// </summary>
    public static void SetImage( DependencyObject obj, ImageSource value )
    {
      obj.SetValue( ImageProperty, value );
    }

    /// <summary>
    /// Returns null for an element that never had a value set.
    /// </summary>
    public static string GetNullText( DependencyObject obj )
    {
      return (string) obj.GetValue( NullTextProperty );
    }

    public static void SetNullText( DependencyObject obj, string value )
    {
      obj.SetValue( NullTextProperty, value );
    }
  }
}
