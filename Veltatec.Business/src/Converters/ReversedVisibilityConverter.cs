/*
 * A XAML binding converter that maps true to Collapsed and false to Visible, and converts back;
 * the parameter and culture arguments are ignored.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;

namespace Veltatec.Business.Converters
{
    public class ReversedVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, string culture)
        {
            var b = System.Convert.ToBoolean(value);
            return b ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string culture)
        {
            // The value is read as an integer and cast to Visibility; any value other than
            // Collapsed converts back to false.
            var v = (Visibility)System.Convert.ToInt32(value);
            return v == Visibility.Collapsed;
        }

        #endregion
    }
}
