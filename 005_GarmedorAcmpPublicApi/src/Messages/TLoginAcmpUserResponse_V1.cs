using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Login Acmp user response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "LoginAcmpUserResponse")]
    public class TLoginAcmpUserResponse_V1 : IcqlMessage
    {
        /// <summary>
        /// Result of login
        /// </summary>
        public LoginResult LoginResult { get; set; }

        /// <summary>
        /// Session token if requested
        /// </summary>
        public string Token { get; set; }
    }
}
