/*
 * Version 1 SaveShares request that carries a client id and a list of share records.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveShares")]
    [Serializable]
	public class TSaveSharesRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public AcmpGuid ClientId { get; set; }
        /// <summary>
        /// There is no initializer, so this is null until a caller assigns it.
        /// </summary>
        public List<TShare_V1> Shares { get; set; }
	}
}
