/*
 * TokenLoginAcmpUser reply holding a single LoginResult. Like its request, it derives from
 * IcqlMessage.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "TokenLoginAcmpUserResponse")]
    [Serializable]
    public class TTokenLoginAcmpUserResponse_V1 : IcqlMessage
    {
        public LoginResult LoginResult { get; set; }
    }
}
