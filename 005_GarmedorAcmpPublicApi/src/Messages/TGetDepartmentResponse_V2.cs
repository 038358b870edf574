/*
 * Reply under the same GetDepartmentResponse tag as the first version, with Department typed as
 * TDepartment_V2 instead.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetDepartmentResponse")]
    public class TGetDepartmentResponse_V2 : PublicApiDataResponse
    {
        public TDepartment_V2 Department { get; set; }
    }
}
