using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Shows "Choose" in place of an empty text, so an empty choice field invites a selection.
    /// </summary>
    public class EmptyStringToChooseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            return string.IsNullOrEmpty(text) ? TextResources.ResourceManager.GetString("Choose") : text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings write the shown text back; the "Choose" placeholder goes back as an empty text.
            var text = value as string;
            return text == TextResources.ResourceManager.GetString("Choose") ? string.Empty : text;
        }
    }
}
