using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Converters
{
    /// <summary>
    /// Negates a bool, in both directions.
    /// </summary>
    public class NegateBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
