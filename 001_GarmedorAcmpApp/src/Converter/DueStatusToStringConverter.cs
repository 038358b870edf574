using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows the due status by its translated name; without a translation the name itself.
    /// </summary>
    public class DueStatusToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DueStatus status)
                return TextResources.ResourceManager.GetString(status.ToString()) ?? status.ToString();

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
