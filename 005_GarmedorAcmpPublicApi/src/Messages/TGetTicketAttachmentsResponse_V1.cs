/*
 * Reply tagged ACMP GetTicketAttachmentsResponse returning the ticket's attachments as a list of
 * TTicketAttachment_V1.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetTicketAttachmentsResponse")]
    public class TGetTicketAttachmentsResponse_V1 : PublicApiResponse
    {
        public List<TTicketAttachment_V1> AttachmentList { get; set; }
    }
}
