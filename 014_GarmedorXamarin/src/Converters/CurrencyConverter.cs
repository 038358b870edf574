/*
 * Formats a bound value as a number with two decimals in the current UI culture, for one-way
 * display.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Converters
{
    public class CurrencyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or empty input shows zero, e.g. "0.00" in an English culture.
            if (string.IsNullOrEmpty(value?.ToString()))
            {
                return 0.00m.ToString("N2", CultureInfo.CurrentUICulture);
            }

            // Parsing uses the binding's culture, while output uses CurrentUICulture, so "1234.5"
            // under en-US becomes "1,234.50". Text that does not parse is returned unchanged.
            bool valueParsed = decimal.TryParse(value.ToString(), NumberStyles.Number, culture, out decimal numberValue);

            if (valueParsed)
            {
                return numberValue.ToString("N2", CultureInfo.CurrentUICulture);
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
