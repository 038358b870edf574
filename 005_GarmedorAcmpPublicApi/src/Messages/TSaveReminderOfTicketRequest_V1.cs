/*
 * Version 1 SaveReminderOfTicket request that pairs a ticket id with one resubmission record,
 * carried in the Reminder property.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveReminderOfTicket")]
    [Serializable]
    public class TSaveReminderOfTicketRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid TicketId { get; set; }
        public TTicketResubmission_V1 Reminder { get; set; }
    }
}
