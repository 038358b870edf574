/*
 * Version 1 SavePrinters request that carries a list of printer records and the client id they
 * belong to.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SavePrinters")]
    [Serializable]
	public class TSavePrintersRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        /// <summary>
        /// There is no initializer, so this is null until a caller assigns it.
        /// </summary>
        public List<TPrinter_V1> Printers { get; set; }
        public AcmpGuid ClientId { get; set; }
	}
}
