/*
 * Reply tagged ACMP GetCommentListOfTicketResponse returning the ticket's comments as a list of
 * TTicketCommentInfo_V1 entries.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetCommentListOfTicketResponse")]
    public class TGetCommentListOfTicketResponse_V1 : PublicApiResponse
    {
        public List<TTicketCommentInfo_V1> Comments { get; set; }
    }
}
