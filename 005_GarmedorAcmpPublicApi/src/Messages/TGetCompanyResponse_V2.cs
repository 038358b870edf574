/*
 * Reply under the same GetCompanyResponse tag as TGetCompanyResponse_V1, but its Company is a
 * TCompany_V2.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetCompanyResponse")]
    public class TGetCompanyResponse_V2 : PublicApiDataResponse
    {
        public TCompany_V2 Company { get; set; }
    }
}
