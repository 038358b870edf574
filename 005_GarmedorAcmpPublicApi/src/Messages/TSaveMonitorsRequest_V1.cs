/*
 * Version 1 SaveMonitors request that carries a client id and its monitor records.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveMonitors")]
    [Serializable]
	public class TSaveMonitorsRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public AcmpGuid ClientId { get; set; }
        /// <summary>
        /// There is no initializer, so this is null until a caller assigns it.
        /// </summary>
        public List<TMonitor_V1> Monitors { get; set; }
	}
}
