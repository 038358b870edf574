using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Job linux add request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "JobLinuxAdd")]
    public class TJobLinuxAddRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of job linux add request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. JobId is supplied by the caller, not assigned by the server. ClientId
            // names the client that adds the job, and ContentId names the data that is not tied to
            // a platform.
            get { return 1; }
        }

        /// <summary>
        /// ID of the job to add
        /// </summary>
        public AcmpGuid JobId { get; set; }

        /// <summary>
        /// Name of the job to add
        /// </summary>
        public string JobName { get; set; }
        
        /// <summary>
        /// Name of the job creator
        /// </summary>
        public string CreatorName { get; set; }

        /// <summary>
        /// Acmp client container path
        /// </summary>
        public string ContainerPath { get; set; }

        /// <summary>
        /// ID of the acmp client which added this job
        /// </summary>
        public AcmpGuid ClientId { get; set; }

        /// <summary>
        /// ID of the data not specific for any platform
        /// </summary>
        public AcmpGuid ContentId { get; set; }
    }
}
