/*
 * Reply tagged ACMP GetProcessMeteringPackagesResponse returning a list of
 * TProcessMeteringPackage_V1 entries in Packages.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetProcessMeteringPackagesResponse")]
    public class TGetProcessMeteringPackagesResponse_V1 : PublicApiResponse
    {
        public List<TProcessMeteringPackage_V1> Packages { get; set; }
    }
}
