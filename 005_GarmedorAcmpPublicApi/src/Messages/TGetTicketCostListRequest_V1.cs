/*
 * Version 1 request tagged ACMP GetTicketCostList that names one ticket by its AcmpGuid TicketId.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetTicketCostList")]
    public class TGetTicketCostListRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid TicketId { get; set; }
    }
}
