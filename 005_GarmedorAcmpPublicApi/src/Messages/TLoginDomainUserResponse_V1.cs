using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Login Domain user response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "LoginDomainUserResponse")]
    public class TLoginDomainUserResponse_V1 : IcqlMessage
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
