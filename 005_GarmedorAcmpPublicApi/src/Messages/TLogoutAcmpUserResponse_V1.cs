using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Logout acmp user response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "LogoutAcmpUserResponse")]
    public class TLogoutAcmpUserResponse_V1 : PublicApiResponse
    {
    }
}
