/*
 * Version 1 SaveMacOsSoftware request that carries a client id and a list of macOS software
 * records.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveMacOsSoftware")]
    [Serializable]
	public class TSaveMacOsSoftwareRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public AcmpGuid ClientId { get; set; }
        /// <summary>
        /// There is no initializer, so this is null until a caller assigns it.
        /// </summary>
        public List<TMacOsSoftware_V1> Software { get; set; }
	}
}
