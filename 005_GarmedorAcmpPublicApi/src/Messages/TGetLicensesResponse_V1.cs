/*
 * Reply tagged ACMP GetLicensesResponse returning a list of TLicense_V3 records in Licenses.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetLicensesResponse")]
    public class TGetLicensesResponse_V1 : PublicApiResponse
    {
        public List<TLicense_V3> Licenses { get; set; }
    }
}
