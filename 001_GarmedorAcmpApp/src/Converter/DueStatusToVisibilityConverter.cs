using System;
using System.Globalization;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// A resubmission can be acknowledged only once it is reached.
    /// </summary>
    public class DueStatusToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DueStatus status && status != DueStatus.Pending;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
