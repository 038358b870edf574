/*
 * Version 1 SaveProcessMeteringProcesses request. It holds only a list of process records, with no
 * client id, and the list is null until assigned.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveProcessMeteringProcesses")]
    [Serializable]
	public class TSaveProcessMeteringProcessesRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public List<TProcessMeteringProcess_V1> Processes { get; set; }
	}
}
