/*
 * Turns an AcquisitionKind value into a localized label for display through a binding; converting
 * back is not supported.
 */
using Garmedor.Acmp.App.Resources;

using System;
using System.Globalization;
using Xamarin.Forms;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Converter
{
    public class AcquisitionKindToStringConverter : IValueConverter
    {
        // Implement Convert method
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other input, null included, throws InvalidOperationException instead of yielding
            // a fallback label.
            if (value is AcquisitionKind kind)
            {
                switch (kind)
                {
                    case AcquisitionKind.Purchased:
                        return TextResources.Purchased;
                    case AcquisitionKind.Leased:
                        return TextResources.Leased;
                    case AcquisitionKind.Financed:
                        return TextResources.Financed;
                    case AcquisitionKind.Rented:
                        return TextResources.Rented;
                    // A value outside the four handled members, such as an integer cast to the
                    // enum, gets a fixed English text that does not come from the resources.
                    default:
                        return "Unknown Kind";
                }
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
