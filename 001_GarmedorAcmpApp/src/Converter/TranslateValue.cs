/*
 * Uses the bound value's text as a key into TextResources and returns the localized string with
 * every colon removed, so a resource text such as "Status:" shows as "Status".
 */
using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    public class TranslateValue : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return TextResources.ResourceManager.GetString(value.ToString()).Replace(":", string.Empty);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
