/*
 * Inverse binding converter where only a boxed false gives Visible, while true, null or any other
 * value gives Hidden. ConvertBack returns true only for Hidden, so Visible and Collapsed both
 * become false.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Nortenia.Commons.Wpf.ValueConverters
{
  public class VisibleIfFalseValueConverter : IValueConverter
  {
    public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
    {
      return ( false.Equals( value ) ? Visibility.Visible : Visibility.Hidden );
    }

    public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
    {
      return ( Visibility.Hidden.Equals( value ) );
    }
  }
}
