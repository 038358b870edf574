/*
 * Version 1 SaveMemorySlots request that carries a client id and a list of memory slot records.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveMemorySlots")]
    [Serializable]
	public class TSaveMemorySlotsRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public AcmpGuid ClientId { get; set; }
        /// <summary>
        /// There is no initializer, so this is null until it is assigned.
        /// </summary>
        public List<TMemorySlots_V1> MemorySlots { get; set; }
	}
}
