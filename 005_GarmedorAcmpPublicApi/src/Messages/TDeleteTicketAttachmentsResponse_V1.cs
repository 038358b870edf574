/*
 * Response to a delete-ticket-attachments request. It adds no fields to the inherited result code
 * and message.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteTicketAttachmentsResponse")]
    public class TDeleteTicketAttachmentsResponse_V1 : PublicApiResponse
    {
    }
}
