/*
 * Converter that reports whether a bound sequence has at least one element, for one-way bindings
 * only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Converters
{
    public class IsEnumerableNotEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only sequences of reference types match through covariance, so a List<int> reaches
            // the exception. For example, ["a"] gives true and [] gives false.
            if (value is IEnumerable<object> enumerable)
            {
                return enumerable.Any();
            }
            throw new InvalidOperationException($"{value.GetType().FullName} not implements IEnumerable");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
