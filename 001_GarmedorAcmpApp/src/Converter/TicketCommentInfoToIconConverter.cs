/*
 * Chooses an image file name for a comment: the incoming icon for external, outgoing for public,
 * and internal otherwise. Values that are not comments give an empty name.
 */
using System;
using System.Globalization;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    public class TicketCommentInfoToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TicketCommentInfo c)
            {
                // External is tested first, so a comment flagged both external and public gets the
                // incoming icon.
                if (c.IsExternal)
                {
                    return "comment_incoming.png";
                }
                if (c.IsPublic)
                {
                    return "comment_outgoing.png";
                }
                return "comment_internal.png";
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
