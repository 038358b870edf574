/*
 * TokenLoginAcmpUser request that carries a user name, token and session id. It derives from
 * IcqlMessage directly and declares no Version.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System.Collections.Concurrent;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [IcqlMessageAttribute("ACMP", "TokenLoginAcmpUser")]
    [Serializable]
    public class TTokenLoginAcmpUserRequest_V1 : IcqlMessage
    {
        public string Username { get; set; }
        public string Token { get; set; }
        public string SessionId { get; set; }
    }
}
