using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save clients request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveClients")]
    public class TSaveClientsRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. Clients has no initializer and is null until set; the response sends
            // back a list of clients too.
            get { return 1; }
        }

        /// <summary>
        /// List of clients
        /// </summary>
        public List<TClient_V1> Clients { get; set; }
    }
}
