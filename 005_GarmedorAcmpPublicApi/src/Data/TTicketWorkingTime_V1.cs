/*
 * Converts a ticket working-time entry, with its description, start and end dates, executor and
 * creator, between the public API shape and the domain TicketWorkingTime. Both dates are
 * non-nullable and pass through unchanged. No duration is computed here.
 */
using System;

using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketWorkingTime_V1
    {
        /// <summary>
        /// Copies the fields one to one, with ID becoming Id.
        /// </summary>
        public static implicit operator TicketWorkingTime(TTicketWorkingTime_V1 right)
        {
            return new TicketWorkingTime()
            {
                Id = right.ID,
                Description = right.Description,
                EndDate = right.EndDate,
                Executor = right.Executor,
                Creator = right.Creator,
                StartDate = right.StartDate
            };
        }

        public static implicit operator TTicketWorkingTime_V1(TicketWorkingTime right)
        {
            // A null domain entry yields null.
            if (right == null) return null;
            return new TTicketWorkingTime_V1()
            {
                ID = right.Id,
                Description = right.Description,
                EndDate = right.EndDate,
                Executor = right.Executor,
                Creator = right.Creator,
                StartDate = right.StartDate,
            };
        }

        public AcmpGuid ID { get; set; }

        public string Description { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// Executor and Creator are separate contacts, and both are copied as they are.
        /// </summary>
        public TContactInfo_V1 Executor { get; set; }

        public TContactInfo_V1 Creator { get; set; }
    }
}
