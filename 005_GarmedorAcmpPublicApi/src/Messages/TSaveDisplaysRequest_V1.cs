/*
 * Version 1 SaveDisplays request that carries a client id and the display records stored for it.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveDisplays")]
    [Serializable]
	public class TSaveDisplaysRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public AcmpGuid ClientId { get; set; }
        /// <summary>
        /// Unlike most sibling requests, this list starts empty, although the public setter still
        /// lets a caller replace it or set it to null.
        /// </summary>
        public List<TDisplay_V1> Displays { get; set; } = new List<TDisplay_V1>();
	}
}
