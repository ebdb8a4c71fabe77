/*
 * Binding converter where only a boxed true gives Visible, while false, null or any other value
 * gives Hidden, which keeps the element's layout space. ConvertBack yields true only for Visible,
 * so Hidden and Collapsed both become false.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Nortenia.Commons.Wpf.ValueConverters
{
  public class BoolToVisibilityValueConverter
    : IValueConverter
  {
    public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
    {
      return ( true.Equals( value ) ? Visibility.Visible : Visibility.Hidden );
    }

    public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
    {
      return ( Visibility.Visible.Equals( value ) );
    }
  }
}
