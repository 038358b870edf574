/*
 * Version 1 SaveTicketCosts request that carries a single TTicketCost_V2 record and no separate
 * ticket id.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "SaveTicketCosts")]
    [Serializable]
    public class TSaveTicketCostsRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public TTicketCost_V2 TicketCost { get; set; }
    }
}
