using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save companies response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveCompaniesResponse")]
    public class TSaveCompaniesResponse_V2 : PublicApiResponse
    {
    }
}
