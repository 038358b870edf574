/*
 * Version 1 SaveMachine request that carries a single machine record for the client named by
 * ClientId, rather than a list.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveMachine")]
    [Serializable]
	public class TSaveMachineRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public AcmpGuid ClientId { get; set; }
        public TMachine_V1 Machine { get; set; }
	}
}
