/*
 * Returns true when a TicketCommentInfo is flagged external or public. It returns false for
 * internal comments and for any other value, including null.
 */
using System;
using System.Globalization;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    public class TicketCommentInfoIconVisiblityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TicketCommentInfo c)
            {
                return c.IsExternal || c.IsPublic;
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
