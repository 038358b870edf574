using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save Cd/Dvd drives request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveCdDvdDrives")]
    public class TSaveCdDvdDrivesRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. CdDvdDrives has no initializer, so it is null until it is set, unlike
            // most lists here.
            get { return 1; }
        }

        /// <summary>
        /// Cd/Dvd drives
        /// </summary>
        public List<TCdDvdDrives_V1> CdDvdDrives { get; set; }

        /// <summary>
        /// Client ID
        /// </summary>
        public AcmpGuid ClientId { get; set; }
    }
}
