/*
 * Version 1 SaveHardDrives request that carries a client id and its hard drive records.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveHardDrives")]
    [Serializable]
	public class TSaveHardDrivesRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        public AcmpGuid ClientId { get; set; }
        /// <summary>
        /// There is no initializer, so this stays null until it is assigned.
        /// </summary>
        public List<THardDrive_V1> HardDrives { get; set; }
	}
}
