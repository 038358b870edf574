/*
 * Version 1 request tagged ACMP GetTicketAttachments that names one ticket by its AcmpGuid
 * TicketID.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetTicketAttachments")]
    public class TGetTicketAttachmentsRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid TicketID { get; set; }
    }
}
