using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save clients response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveClientsResponse")]
    public class TSaveClientsResponse_V1 : PublicApiResponse
    {
        /// <summary>
        /// List of clients
        /// </summary>
        public List<TClient_V1> Clients { get; set; }
    }
}
