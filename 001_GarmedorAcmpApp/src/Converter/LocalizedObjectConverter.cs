using System;
using System.Globalization;
using Garmedor.Acmp.Data.Interfaces;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows the caption of a localized object in the UI language: German for "de", English
    /// otherwise.
    /// </summary>
    public class LocalizedObjectConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ILocalizedObject localizedObject)
                return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de" ? localizedObject.Caption_de : localizedObject.Caption_en;

            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
