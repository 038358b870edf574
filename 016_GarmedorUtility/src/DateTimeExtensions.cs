using System;

namespace Garmedor.Utility
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The time as UTC: a local time is converted, a time of unspecified kind (e.g. from a date picker)
        /// is taken as UTC as it is, so a picked date stays the same day.
        /// </summary>
        public static DateTime AsUtc(this DateTime value)
        {
            return value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : DateTime.SpecifyKind(value, DateTimeKind.Utc);
        }
    }
}
