/*
 * Reply tagged ACMP GetDepartmentResponse, derived from PublicApiDataResponse, holding one
 * department as a TDepartment_V1.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetDepartmentResponse")]
    public class TGetDepartmentResponse_V1 : PublicApiDataResponse
    {
        public TDepartment_V1 Department { get; set; }
    }
}
