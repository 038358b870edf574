using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket resolution list request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketResolutionList")]
    public class TGetTicketResolutionListRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1; the message has no fields, and every resolution comes back in the
            // response.
            get { return 1; }
        }
    }
}
