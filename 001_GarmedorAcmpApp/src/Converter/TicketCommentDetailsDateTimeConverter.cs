/*
 * Produces the same relative-age wording as TicketCommentDateTimeConverter, wrapped in
 * parentheses, for timestamps up to six hours old. Older, default or null values give empty text,
 * so nothing is shown.
 */
using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    public class TicketCommentDetailsDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dateTime = System.Convert.ToDateTime(value, culture);
            if (dateTime != default(DateTime))
            {
                var span = DateTime.Now - dateTime;
                // The thresholds match the other converter. Under 2 minutes gives one-minute-ago,
                // and under 1 hour gives truncated minutes (30.4 gives 30). Strictly between 1 and
                // 2 hours gives one-hour-ago, and anything else up to 6 hours gives truncated
                // hours.
                if (span.TotalHours <= 6)
                {
                    if (span.TotalHours < 2 && span.TotalHours > 1)
                    {
                        return "(" + TextResources.OneHourAgo + ")";
                    }
                    if (span.TotalHours < 1)
                    {
                        if (span.TotalMinutes < 2)
                        {
                            return "(" + TextResources.OneMinuteAgo + ")";
                        }

                        return "(" + string.Format(TextResources.XMinutesAgo, (int)span.TotalMinutes) + ")";
                    }

                    return "(" + string.Format(TextResources.XHoursAgo, (int)span.TotalHours) + ")";
                }
            }
            // Reached for default dates and for anything older than six hours.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
