/*
 * Reply tagged ACMP GetJobsResponse returning a list of TJob_V1 entries in Jobs.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetJobsResponse")]
    public class TGetJobsResponse_V1 : PublicApiResponse
    {
        public List<TJob_V1> Jobs { get; set; }
    }
}
