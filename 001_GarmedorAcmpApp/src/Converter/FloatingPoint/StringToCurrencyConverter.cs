/*
 * Formats doubles as two-decimal text for display and parses typed amounts back to double,
 * accepting either a comma or a dot as the decimal separator.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter.FloatingPoint
{
    public class StringToCurrencyConverter : IValueConverter
    {
        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double d)
            {
                // "N2" follows the binding culture; for example, 1234.5 becomes "1,234.50" under
                // an English culture. Values that are not doubles show as empty text.
                return d.ToString("N2", culture);
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string s)
            {
                if (string.IsNullOrEmpty(s))
                {
                    return null;
                }

                // Keeps only digits, commas and dots, so currency symbols and spaces are dropped
                // before parsing.
                s = new string(s.Where(x => char.IsDigit(x) || x == ',' || x == '.').ToArray());
                s = this.RemoveSpecialCharacters(s);

                // Parsing uses English rules after cleanup. For example, "1.234,56" becomes
                // "1234.56" and yields 1234.56. Text with no digits left fails to parse and
                // returns 0.
                return double.TryParse(s, NumberStyles.Currency, new CultureInfo("EN"), out double result) ? result : (object)0;
            }

            return null;
        }

        #endregion

        private string RemoveSpecialCharacters(string value)
        {
            value = value.Replace(',', '.');

            // Removes each run of non-digits that still has a dot somewhere after it, so only the
            // last dot survives as the decimal point: "1.234.56" becomes "1234.56".
            value = Regex.Replace(value, @"[^0-9]*(?=.*\.)", string.Empty);

            // Remove any characters other than [0-9] and .
            return Regex.Replace(value, @"[^0-9\.]*", string.Empty);
        }
    }
}
