/*
 * Version 1 SaveDevices request that pairs a list of device records with the client id they belong
 * to.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveDevices")]
    [Serializable]
	public class TSaveDevicesRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        /// <summary>
        /// There is no initializer, so this is null until a caller assigns a list.
        /// </summary>
        public List<TDevice_V1> Devices { get; set; }
        public AcmpGuid ClientId { get; set; }
	}
}
