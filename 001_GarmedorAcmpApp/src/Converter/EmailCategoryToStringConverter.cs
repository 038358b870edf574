using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows the category of a monitored e-mail by its translated name; without a translation the
    /// category itself.
    /// </summary>
    public class EmailCategoryToStringConverter : IValueConverter
    {
        public static string GetLocalizedString(string category)
        {
            if (string.IsNullOrEmpty(category))
                return string.Empty;

            return TextResources.ResourceManager.GetString(category) ?? category;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetLocalizedString(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
