/*
 * Reply tagged ACMP GetLinkedTicketsOfTicketResponse returning the linked tickets as a list of
 * TTicketInfo_V2 entries.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetLinkedTicketsOfTicketResponse")]
    public class TGetLinkedTicketsOfTicketResponse_V1 : PublicApiResponse
    {
        public List<TTicketInfo_V2> Tickets { get; set; }
    }
}
