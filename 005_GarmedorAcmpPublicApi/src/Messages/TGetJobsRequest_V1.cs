/*
 * Version 1 request tagged ACMP GetJobs that names a client by AcmpGuid and carries a JobTypes
 * wrapper, which on a new instance lists only jtAgentTask.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetJobs")]
    [XmlInclude(typeof(JobTypes))]
    public class TGetJobsRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid ClientId { get; set; }
        public JobTypes JobTypes { get; set; } = new JobTypes();
    }

    public class JobTypes
    {
        /// <summary>
        /// Each entry is serialized as an &lt;option&gt; element directly inside JobTypes, with no
        /// extra list wrapper element.
        /// </summary>
        [XmlElement(ElementName = "option")]
        public List<TJobType_V1> Options { get; set; } = new List<TJobType_V1>
        {
            TJobType_V1.jtAgentTask
        };
    }
}
