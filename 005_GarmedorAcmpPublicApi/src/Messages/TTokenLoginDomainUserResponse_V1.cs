/*
 * TokenLoginDomainUser reply holding a single LoginResult. It derives from IcqlMessage, not
 * PublicApiResponse.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "TokenLoginDomainUserResponse")]
    [Serializable]
    public class TTokenLoginDomainUserResponse_V1 : IcqlMessage
    {
        public LoginResult LoginResult { get; set; }
    }
}
