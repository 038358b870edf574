/*
 * Multi-value converter that computes a logical OR over bound values for one-way bindings.
 * Converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Converters
{
    public class BooleanOrConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var result = false;
            // Returns true at the first true bool. Values that are not bools, null included, are
            // skipped. So [null, false, true] gives true, and an empty array gives false.
            foreach (var value in values)
            {
                if (value is bool b)
                {
                    result = b;
                    if (result) return true;
                }
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
