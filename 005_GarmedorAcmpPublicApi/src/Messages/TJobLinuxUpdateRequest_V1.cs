using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Job linux update request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "JobLinuxUpdate")]
    public class TJobLinuxUpdateRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of job linux update request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. JobId and ClientId together name one client's job. NewState and Result
            // are plain ints whose codes are not defined in this message.
            get { return 1; }
        }

        /// <summary>
        /// Job ID
        /// </summary>
        public AcmpGuid JobId { get; set; }
        
        /// <summary>
        /// Client ID
        /// </summary>
        public AcmpGuid ClientId { get; set; }

        /// <summary>
        /// New state of client job
        /// </summary>
        public int NewState { get; set; }

        /// <summary>
        /// Job result/status
        /// </summary>
        public int Result { get; set; }
    }
}
