/*
 * Four versions of the SaveTicket request, all sharing one message name and told apart by Version.
 * Version 1 lists the ticket fields one by one, while versions 2 to 4 each wrap them in a single
 * ticket record.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveTicket")]
    [Serializable]
    public class TSaveTicketRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid Id { get; set; }
        public AcmpGuid RequesterId { get; set; }
        public string Title { get; set; }
        public string HtmlDescription { get; set; }
        public AcmpGuid AssigneeId { get; set; }
        public AcmpGuid CategoryId { get; set; }
        public AcmpGuid ImpactId { get; set; }
        /// <summary>
        /// PriorityId is an int while the other ids here are AcmpGuid values, and ResolutionId is a
        /// string.
        /// </summary>
        public int PriorityId { get; set; }
        public AcmpGuid StateId { get; set; }
        public string ResolutionId { get; set; }
        public string Keywords { get; set; }
        /// <summary>
        /// This is an array rather than a list, and it is null until assigned.
        /// </summary>
        public TCustomFieldValue_V1[] CustomFieldValues { get; set; }
    }

    [IcqlMessageAttribute("ACMP", "SaveTicket")]
    [Serializable]
    public class TSaveTicketRequest_V2 : PublicApiRequest
    {
        public override int Version => 2;
        public TTicket_V1 Ticket { get; set; }
    }

    [IcqlMessageAttribute("ACMP", "SaveTicket")]
    [Serializable]
    public class TSaveTicketRequest_V3 : PublicApiRequest
    {
        public override int Version => 3;
        public TTicket_V2 Ticket { get; set; }
    }

    [IcqlMessageAttribute("ACMP", "SaveTicket")]
    [Serializable]
    public class TSaveTicketRequest_V4 : PublicApiRequest
    {
        public override int Version => 4;
        /// <summary>
        /// Request and record numbers do not match one to one: version 3 carries TTicket_V2 and
        /// version 4 carries TTicket_V4.
        /// </summary>
        public TTicket_V4 Ticket { get; set; }
    }
}
