using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Converters
{
    /// <summary>
    /// True for any value that is not null, e.g. to show a label while a search text is set.
    /// </summary>
    public class IsNotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
