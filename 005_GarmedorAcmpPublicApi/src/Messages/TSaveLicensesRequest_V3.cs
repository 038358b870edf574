/*
 * Version 3 SaveLicenses request that holds only a list of license records and no client id. The
 * list is null until assigned.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
	[IcqlMessageAttribute("ACMP", "SaveLicenses")]
    [Serializable]
	public class TSaveLicensesRequest_V3 : PublicApiRequest
	{
        public override int Version => 3;
        public List<TLicense_V3> Licenses { get; set; }
	}
}
