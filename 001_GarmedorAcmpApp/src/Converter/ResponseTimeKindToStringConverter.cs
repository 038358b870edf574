using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows the unit of a response time by its translated name; without a translation the name itself.
    /// </summary>
    public class ResponseTimeKindToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ResponseTimeKind kind)
                return TextResources.ResourceManager.GetString(kind.ToString()) ?? kind.ToString();

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
