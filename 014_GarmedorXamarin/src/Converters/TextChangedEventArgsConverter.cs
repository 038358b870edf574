/*
 * Pulls the new text out of TextChangedEventArgs, so a binding gets the string instead of the
 * event arguments.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Converters
{
    public class TextChangedEventArgsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value, null included, throws ArgumentException.
            if (!(value is TextChangedEventArgs tae))
            {
                throw new ArgumentException(@"Expected TappedEventArgs as value", nameof(value));
            }
            return tae.NewTextValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
