using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Job linux exec result request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "JobLinuxExecResult")]
    public class TJobLinuxExecResultRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of job linux exec result request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. JobId and ClientId together name one client's run of a job. ExecResult
            // is a plain int whose codes are not defined in this message.
            get { return 1; }
        }

        /// <summary>
        /// ID of the job to save the execution result for
        /// </summary>
        public AcmpGuid JobId { get; set; }

        /// <summary>
        /// ID of the client to save the execution result for
        /// </summary>
        public AcmpGuid ClientId { get; set; }

        /// <summary>
        /// Result xml log file (console output)
        /// </summary>
        public string XmlLogFile { get; set; }

        /// <summary>
        /// Script execution result
        /// </summary>
        public int ExecResult { get; set; }
    }
}
