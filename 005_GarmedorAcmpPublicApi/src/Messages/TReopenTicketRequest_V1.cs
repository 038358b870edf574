using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Reopen ticket request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "ReopenTicket")]
    public class TReopenTicketRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1; TicketId names the ticket to reopen, and a successful reply carries no
            // data.
            get { return 1; }
        }

        /// <summary>
        /// ID of the ticket to reopen
        /// </summary>
        public AcmpGuid TicketId { get; set; }
    }
}
