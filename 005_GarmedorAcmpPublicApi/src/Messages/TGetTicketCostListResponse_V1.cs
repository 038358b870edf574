/*
 * Reply tagged ACMP GetTicketCostListResponse returning the ticket's costs as a list of
 * TTicketCost_V2 entries.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetTicketCostListResponse")]
    public class TGetTicketCostListResponse_V1 : PublicApiResponse
    {
        public List<TTicketCost_V2> TicketCostList { get; set; }
    }
}
