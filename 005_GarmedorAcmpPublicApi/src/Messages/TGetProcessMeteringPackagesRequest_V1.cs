/*
 * Version 1 request tagged ACMP GetProcessMeteringPackages with an OnlyActive flag that defaults
 * to false.
 */
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetProcessMeteringPackages")]
    public class TGetProcessMeteringPackagesRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public bool OnlyActive { get; set; }
    }
}
