/*
 * Reply tagged ACMP GetDepartmentListResponse, derived from PublicApiDataResponse, returning the
 * departments as a list of TDepartmentInfo_V1.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetDepartmentListResponse")]
    public class TGetDepartmentListResponse_V1 : PublicApiDataResponse
    {
        public List<TDepartmentInfo_V1> Departments { get; set; }
    }
}
