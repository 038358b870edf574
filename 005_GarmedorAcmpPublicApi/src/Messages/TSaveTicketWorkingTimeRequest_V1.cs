/*
 * Version 1 SaveTicketWorkingTime request that pairs a ticket id with one working time record.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveTicketWorkingTime")]
    [Serializable]
    public class TSaveTicketWorkingTimeRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid TicketID { get; set; }
        public TTicketWorkingTime_V1 WorkingTime { get; set; }
    }
}
