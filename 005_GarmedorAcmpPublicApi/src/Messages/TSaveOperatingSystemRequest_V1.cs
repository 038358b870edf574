/*
 * Version 1 SaveOperatingSystem request that carries one operating system record for the client
 * named by ClientId, not a list.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveOperatingSystem")]
    [Serializable]
	public class TSaveOperatingSystemRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public AcmpGuid ClientId { get; set; }
        public TOperatingSystem_V1 OperatingSystem { get; set; }
	}
}
