/*
 * Renders a comment timestamp as relative text when it is at most six hours old, and as the
 * culture's short date plus long time when it is older. A missing value shows as "-".
 */
using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    public class TicketCommentDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dateTime = System.Convert.ToDateTime(value, culture);
            // A null value converts to DateTime.MinValue, which equals default and so displays as
            // "-".
            if (dateTime == default(DateTime))
            {
                return "-";
            }

            // The span is measured against local time. A future timestamp gives a negative span,
            // which lands in the one-minute-ago branch.
            var span = DateTime.Now - dateTime;
            if (span.TotalHours <= 6)
            {
                // Checks run in order. A span of exactly 1.0 hours misses this test and the next
                // one, so XHoursAgo shows 1. Counts are truncated: 3.9 hours shows 3, and 45.7
                // minutes shows 45.
                if (span.TotalHours < 2 && span.TotalHours > 1)
                {
                    return TextResources.OneHourAgo;
                }
                if (span.TotalHours < 1)
                {
                    if (span.TotalMinutes < 2)
                    {
                        return TextResources.OneMinuteAgo;
                    }

                    return string.Format(TextResources.XMinutesAgo, (int)span.TotalMinutes);
                }

                return string.Format(TextResources.XHoursAgo, (int)span.TotalHours);
            }

            return dateTime.ToString(culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
