/*
 * Version 1 request tagged ACMP GetCommentListOfTicket that names one ticket by its AcmpGuid in
 * TicketID.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetCommentListOfTicket")]
    public class TGetCommentListOfTicketRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid TicketID { get; set; }
    }
}
