/*
 * Reply tagged ACMP GetTicketCommentsResponse returning the ticket's comments as a list of
 * TTicketComment_V1 records.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetTicketCommentsResponse")]
    public class TGetTicketCommentsResponse_V1 : PublicApiResponse
    {
        public List<TTicketComment_V1> Comments { get; set; }
    }
}
