using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicket")]
    public class TGetTicketRequest_V2 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 2. It shares the "GetTicket" name with V3, and this number is what tells
            // the two apart.
            get { return 2; }
        }

        /// <summary>
        /// Ticket id
        /// </summary>
        public AcmpGuid ID { get; set; }
    }
}
