/*
 * Joins a bound sequence of strings into one display string, separated by comma and space.
 * Converting back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Converters
{
    public class CommaSeperatedStringsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is null) return string.Empty;

            // The cast needs an IEnumerable<string>. For example, ["a", "b"] becomes "a, b", and
            // an empty list gives an empty string.
            var commaSeperatedString = string.Join(", ", (IEnumerable<string>)value);

            return commaSeperatedString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
