/*
 * Version 1 SaveMainboard request that carries a single mainboard record and the id of the client
 * it belongs to.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveMainboard")]
    [Serializable]
	public class TSaveMainboardRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public TMainboard_V1 Mainboard { get; set; }
        public AcmpGuid ClientId { get; set; }
	}
}
