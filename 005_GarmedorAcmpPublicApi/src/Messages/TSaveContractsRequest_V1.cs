using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save contracts request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveContracts")]
    public class TSaveContractsRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1 even though the items are TContract_V2, so the message version and the
            // item version differ.
            get { return 1; }
        }

        /// <summary>
        /// List of contracts
        /// </summary>
        public List<TContract_V2> Contracts { get; set; } = new List<TContract_V2>();
    }
}
