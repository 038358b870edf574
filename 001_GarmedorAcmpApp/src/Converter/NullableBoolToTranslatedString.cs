using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows Yes or No; an unknown value stays empty.
    /// </summary>
    public class NullableBoolToTranslatedString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool flag)
                return flag ? TextResources.Yes : TextResources.No;

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
