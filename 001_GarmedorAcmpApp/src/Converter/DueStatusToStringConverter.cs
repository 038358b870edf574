using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows an enum value (the due status, the unit of a response time) by its translated name;
    /// without a translation the name itself.
    /// </summary>
    public class DueStatusToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Enum name)
                return TextResources.ResourceManager.GetString(name.ToString()) ?? name.ToString();

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
