using System;
using System.Globalization;
using Garmedor.Utility;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows a file size in bytes with its unit, e.g. 1536 as "1.50 KB".
    /// </summary>
    public class DocumentFileSizeWithSuffixConverter : IValueConverter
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
