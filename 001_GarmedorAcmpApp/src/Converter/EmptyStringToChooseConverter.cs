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

        /// <summary>
        /// The field only shows a choice made elsewhere: nothing is written back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
