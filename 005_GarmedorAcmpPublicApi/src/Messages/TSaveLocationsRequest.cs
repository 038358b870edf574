/*
 * Two versions of the SaveLocations request. They share one message name and differ only in
 * Version and in the location record type.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveLocations")]
    [Serializable]
	public class TSaveLocationsRequest_V1 : PublicApiRequest
	{
        public override int Version => 1;
        /// <summary>
        /// The setter is private and the list starts empty, so entries are added in place and the
        /// list is never null after construction.
        /// </summary>
        public List<TLocation_V1> Locations { get; private set; } = new List<TLocation_V1>();
	}

    [IcqlMessageAttribute("ACMP", "SaveLocations")]
    [Serializable]
    public class TSaveLocationsRequest_V2 : PublicApiRequest
    {
        public override int Version => 2;
        public List<TLocation_V2> Locations { get; private set; } = new List<TLocation_V2>();
    }
}
