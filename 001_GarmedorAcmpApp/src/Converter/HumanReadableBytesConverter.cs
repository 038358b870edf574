using System;
using System.Globalization;
using Garmedor.Utility;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows a byte count with its unit, e.g. the size of the log files.
    /// </summary>
    public class HumanReadableBytesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            return ByteHelper.GetSizeWithSuffix(System.Convert.ToInt64(value), 2, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
