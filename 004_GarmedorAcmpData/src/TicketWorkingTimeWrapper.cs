/*
 * Pairs a working time with its ticket id as one AcmpData item.
 */
using System;

namespace Garmedor.Acmp.Data
{
    public class TicketWorkingTimeWrapper : AcmpData
    {
        public Guid TicketID { get; set; }
        public TicketWorkingTime WorkingTime { get; set; }
    }
}
