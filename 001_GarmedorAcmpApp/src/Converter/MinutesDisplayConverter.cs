using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows a duration in minutes as hours and minutes, e.g. 90 as "1:30".
    /// </summary>
    public class MinutesDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            var minutes = System.Convert.ToInt64(value, culture);
            return $"{minutes / 60}:{Math.Abs(minutes % 60):00}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
