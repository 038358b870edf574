/*
 * Records one block of work on a ticket as start and end dates, with a description, an executor
 * and a creator. Duration is derived from the two dates and capped at MaxMinutes. Setting Duration
 * moves StartDate back from EndDate, so set EndDate first and Duration after it.
 */
using System;

namespace Garmedor.Acmp.Data
{
    /// <summary>
    /// Represents a working time
    /// <remarks>Working times exceeding 1,000,000 minutes will be limited to this amount</remarks>
    /// </summary>
    public class TicketWorkingTime : AcmpData
    {
        public DateTime StartDate { get; set; } = DateTime.Now;

        public const int MaxMinutes = 1000000;

        public DateTime EndDate { get; set; } = DateTime.Now;

        public long Duration
        {
            get
            {
                // The cast truncates to whole minutes: 09:00 to 10:30:40 gives 90.
                var min = (long)(EndDate - StartDate).TotalMinutes;
                if (min > MaxMinutes)
                {
                    // Reading clamps the value and rewrites StartDate through the setter, so
                    // calling the getter can change the object. A two-year span gives 1,000,000,
                    // with StartDate moved to that many minutes before EndDate.
                    Duration = MaxMinutes;
                    return MaxMinutes;
                }

                if (min < 0)
                {
                    Duration = 0;
                    return 0;
                }

                return min;
            }
            // Keeps StartDate's Kind, so local or UTC meaning survives the shift.
            set => StartDate = new DateTime(EndDate.Ticks - TimeSpan.FromMinutes(Math.Min(value, MaxMinutes)).Ticks,
                                            StartDate.Kind);
        }

        public string Description { get; set; }
        public ContactInfo Executor { get; set; }
        public ContactInfo Creator { get; set; }
    }
}
