using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save contacts response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveContactsResponse")]
    public class TSaveContactsResponse_V3 : PublicApiResponse
    {
    }
}
