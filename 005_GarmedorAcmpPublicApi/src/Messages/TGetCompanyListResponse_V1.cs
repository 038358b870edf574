/*
 * Reply tagged ACMP GetCompanyListResponse, derived from PublicApiDataResponse, returning the
 * companies as a list of TCompanyInfo_V1.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetCompanyListResponse")]
    public class TGetCompanyListResponse_V1 : PublicApiDataResponse
    {
        public List<TCompanyInfo_V1> Companies { get; set; }
    }
}
