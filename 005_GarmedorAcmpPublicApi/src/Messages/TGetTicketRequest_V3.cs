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
    public class TGetTicketRequest_V3 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 3. It shares "GetTicket" with V2 and has the same ID field; only this
            // number tells them apart.
            get { return 3; }
        }

        /// <summary>
        /// Ticket id
        /// </summary>
        public AcmpGuid ID { get; set; }
    }
}
