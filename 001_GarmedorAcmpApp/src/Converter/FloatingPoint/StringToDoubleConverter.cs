/*
 * Shows values through their own ToString and parses text back to double, substituting an extreme
 * value when parsing fails.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter.FloatingPoint
{
    public class StringToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This uses the value's ToString, not the culture argument; null becomes empty text.
            return (value?.ToString()) ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string stringValue)
            {
                if (string.IsNullOrEmpty(stringValue))
                {
                    return null;
                }
                // A NumberStyles converter parameter narrows parsing. Anything else falls back to
                // NumberStyles.Any, used with the binding culture.
                if (!(parameter is NumberStyles))
                {
                    parameter = NumberStyles.Any;
                }

                if (double.TryParse(stringValue, (NumberStyles)parameter, culture, out var result))
                {
                    return result;
                }

                // A minus anywhere in unparseable text selects double.MinValue, as in "1-2".
                // Otherwise the result is double.MaxValue.
                if (stringValue.Contains("-"))
                {
                    return double.MinValue;
                }

                return double.MaxValue;
            }

            return null;
        }
    }
}
