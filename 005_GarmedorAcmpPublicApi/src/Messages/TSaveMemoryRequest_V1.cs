/*
 * Version 1 SaveMemory request that carries a single memory record for the client named by
 * ClientId.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveMemory")]
    [Serializable]
	public class TSaveMemoryRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public AcmpGuid ClientId { get; set; }
        public TMemory_V1 Memory { get; set; }
	}
}
