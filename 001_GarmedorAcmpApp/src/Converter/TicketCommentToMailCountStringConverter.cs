/*
 * Summarises a comment's mail recipients as labelled counts: To, CC and BCC for public comments,
 * To and CC for external ones, and empty text otherwise.
 */
using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    public class TicketCommentToMailCountStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int GetCount(string str)
            {
                // Counts semicolon-separated entries and ignores empty ones, so "a;b;;" counts 2.
                return str.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Length;
            }

            if (value is TicketComment c)
            {
                // Public takes precedence, so a comment flagged both public and external shows the
                // three-count form built from the Public recipient lists.
                if (c.IsPublic)
                {
                    return string.Format("{0} ({1}) {2} ({3}) {4} ({5})",
                        TextResources.ToInline, GetCount(c.PublicRecipient),
                        TextResources.CCInline, GetCount(c.PublicCC),
                        TextResources.BCCInline, GetCount(c.PublicBCC));
                }
                else if (c.IsExternal)
                {
                    // External comments have no BCC count; only the External recipient and CC
                    // lists are counted.
                    return string.Format("{0} ({1}) {2} ({3})",
                        TextResources.ToInline, GetCount(c.ExternalRecepient),
                        TextResources.CCInline, GetCount(c.ExternalCC));
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
