/*
 * Version 1 SaveCPU request that carries one CPU record for the client named by ClientId.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveCPU")]
    [Serializable]
	public class TSaveCPURequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public AcmpGuid ClientId { get; set; }
        public TCPU_V1 CPU { get; set; }
	}
}
