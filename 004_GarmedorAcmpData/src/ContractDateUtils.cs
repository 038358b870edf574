/*
 * Date arithmetic for contracts. Durations are applied as inclusive spans that end one day before
 * start plus duration. Notice deadlines are then snapped to the month end or the 15th, or taken as
 * they are. Contract passes the result of CalcContractNextPossibleExpirationDate into
 * CalcContractRequiredTerminationDate, and both of these return null instead of throwing.
 */
namespace Garmedor.Acmp.Data
{
    using System;

    public static class ContractDateUtils
    {
        private const int DaysInWeek = 7;

        /// <summary>
        /// Adds the duration in the given unit and subtracts one day, which gives the last day of
        /// an inclusive span; any unit other than Weeks, Months or Years counts as days. A start on
        /// the 1st plus 1 month gives the last day of that month, and a duration of 0 gives the day
        /// before date. AddMonths and AddYears clamp to the end of a shorter month before the day
        /// is subtracted.
        /// </summary>
        public static DateTime ApplyDurationToDate(DateTime date, int duration, TimeUnit durationTimeUnit)
        {
            switch (durationTimeUnit)
            {
                case TimeUnit.Weeks:
                    return date.AddDays(DaysInWeek * duration).AddDays(-1);
                case TimeUnit.Months:
                    return date.AddMonths(duration).AddDays(-1);
                case TimeUnit.Years:
                    return date.AddYears(duration).AddDays(-1);
                default:
                    return date.AddDays(duration).AddDays(-1);
            }
        }

        public static DateTime CalcContractExpirationDate(DateTime startDate, int duration, TimeUnit durationTimeUnit)
        {
            return ApplyDurationToDate(startDate, duration, durationTimeUnit);
        }

        /// <summary>
        /// Counts both end days, so equal dates give 1. It inverts a day-unit expiration: start
        /// plus 10 days gives start plus 9, which counts as 10. An expiration before the start
        /// gives 0 or less.
        /// </summary>
        public static int CalcContractDurationInDays(DateTime startDate, DateTime expirationDate)
        {
            return Convert.ToInt32(Math.Floor((expirationDate - startDate).TotalDays)) + 1;
        }

        /// <summary>
        /// Returns the last day of the month that holds the shifted date. With now on the 10th and
        /// 2 weeks of notice, the date shifts to the 23rd and then snaps to that month's final day.
        /// </summary>
        public static DateTime CalcNextEndOfMonth(DateTime now, int termOfNotice, TimeUnit termOfNoticeTimeUnit)
        {
            var date = ApplyDurationToDate(now, termOfNotice, termOfNoticeTimeUnit);
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        /// <summary>
        /// A shifted date before the 15th gives the 15th of its own month; a shifted date on or
        /// after the 15th gives the 15th of the next month. A shifted 14th stays in its month,
        /// while a shifted 15th moves on by one month.
        /// </summary>
        public static DateTime CalcNextFifteenthOfMonth(DateTime now, int termOfNotice, TimeUnit termOfNoticeTimeUnit)
        {
            var date = ApplyDurationToDate(now, termOfNotice, termOfNoticeTimeUnit);
            var fifteenthOfMonth = new DateTime(date.Year, date.Month, 15);
            if (fifteenthOfMonth <= date) fifteenthOfMonth = fifteenthOfMonth.AddMonths(1);
            return fifteenthOfMonth;
        }

        /// <summary>
        /// EndOfMonth and FifteenthOfMonth snap now plus notice to those days. WithoutDelay adds
        /// the subtracted day back, so the result is exactly now plus the notice. Any other
        /// deadline returns expirationDate unchanged, null included. Any exception, such as date
        /// arithmetic that leaves the DateTime range, yields null.
        /// </summary>
        public static DateTime? CalcContractNextPossibleExpirationDate(DateTime now, DateTime? expirationDate, int termOfNotice, TimeUnit termOfNoticeTimeUnit, TerminationDeadLine deadline)
        {
            try
            {
                switch (deadline)
                {
                    case TerminationDeadLine.EndOfMonth:
                        return CalcNextEndOfMonth(now, termOfNotice, termOfNoticeTimeUnit);
                    case TerminationDeadLine.FifteenthOfMonth:
                        return CalcNextFifteenthOfMonth(now, termOfNotice, termOfNoticeTimeUnit);
                    case TerminationDeadLine.WithoutDelay:
                        return ApplyDurationToDate(now, termOfNotice, termOfNoticeTimeUnit).AddDays(1);
                    default:
                        return expirationDate;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Subtracts the notice in its unit with no one-day adjustment; units other than Weeks,
        /// Months or Years count as days. A null input makes .Value throw, and the catch turns that
        /// into null, as it does with an out-of-range result.
        /// </summary>
        public static DateTime? CalcContractRequiredTerminationDate(DateTime? nextPossibleExpirationDate, int termOfNotice, TimeUnit termOfNoticeTimeUnit)
        {
            try
            {
                switch (termOfNoticeTimeUnit)
                {
                    case TimeUnit.Weeks:
                        return nextPossibleExpirationDate.Value.AddDays(DaysInWeek * termOfNotice * -1);
                    case TimeUnit.Months:
                        return nextPossibleExpirationDate.Value.AddMonths(termOfNotice * -1);
                    case TimeUnit.Years:
                        return nextPossibleExpirationDate.Value.AddYears(termOfNotice * -1);
                    default:
                        return nextPossibleExpirationDate.Value.AddDays(termOfNotice * -1);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
