using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save company list response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveCompanyListResponse")]
    public class TSaveCompanyListResponse_V1 : PublicApiResponse
    {
    }
}
