/*
 * Reply tagged ACMP GetCompanyResponse that holds one company as a TCompany_V1 record.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetCompanyResponse")]
    public class TGetCompanyResponse_V1 : PublicApiDataResponse
    {
        public TCompany_V1 Company { get; set; }
    }
}
