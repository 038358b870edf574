/*
 * Pulls the tapped item out of ItemTappedEventArgs, so a binding gets the item itself instead of
 * the event arguments.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Converters
{
    public class ItemTappedEventArgsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value, null included, throws ArgumentException.
            if (!(value is ItemTappedEventArgs tappedEventArgs))
            {
                throw new ArgumentException(@"Expected TappedEventArgs as value", nameof(value));
            }

            return tappedEventArgs.Item;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
