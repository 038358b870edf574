using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save bios data request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveBiosData")]
    public class TSaveBiosDataRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. Bios holds a single TBiosData_V1 for the client named by ClientId.
            get { return 1; }
        }

        /// <summary>
        /// Client ID
        /// </summary>
        public AcmpGuid ClientId { get; set; }

        /// <summary>
        /// Bios data
        /// </summary>
        public TBiosData_V1 Bios { get; set; }
    }
}
