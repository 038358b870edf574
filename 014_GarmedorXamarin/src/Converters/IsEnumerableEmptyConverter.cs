/*
 * Converter that reports whether a bound sequence has no elements, for one-way bindings only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Converters
{
    public class IsEnumerableEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This matches sequences of reference types through covariance. A List<int> does not
            // match and falls through to the exception. Any() stops at the first element, so []
            // gives true and ["a"] gives false.
            if (value is IEnumerable<object> enumerable)
            {
                return !enumerable.Any();
            }
            throw new InvalidOperationException($"{value.GetType().FullName} not implements IEnumerable");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
