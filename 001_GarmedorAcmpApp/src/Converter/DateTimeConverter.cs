using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Gives a date picker a date for an optional value (today when none is set) and passes the
    /// picked date back.
    /// </summary>
    public class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value as DateTime? ?? DateTime.Today;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value as DateTime?;
        }
    }
}
