/*
 * Maps a bool to the localized Mandatory or NotMandatory text for display.
 */
using Garmedor.Acmp.App.Resources;

using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    public class BoolToMandatoryConverter : IValueConverter
    {
        // Implement Convert method
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-bool input, null included, throws InvalidOperationException, so the bound
            // property must be a real bool and not a nullable one that is empty.
            if (value is bool v)
            {
                if (v) return TextResources.Mandatory;
                else return TextResources.NotMandatory;
            }
            else
                throw new InvalidOperationException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
