/*
 * Picks a selection mode from a bool: true gives multiple selection and false gives single. Any
 * other input throws InvalidOperationException, and ConvertBack is not implemented.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    public class BoolToMultiSelectConverter : IValueConverter
    {
        // Implement Convert method
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool v)
            {
                return v ? SelectionMode.Multiple : SelectionMode.Single;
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
