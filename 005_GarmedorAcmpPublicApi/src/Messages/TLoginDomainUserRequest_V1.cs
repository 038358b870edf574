using System;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Login domain user request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "LoginDomainUser")]
    public class TLoginDomainUserRequest_V1 : IcqlMessage
    {
        /// <summary>
        /// Client supplied username
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Domain to login user on
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Client supplied password
        /// </summary>
        [LogIgnore]
        public string Password { get; set; }
        
        /// <summary>
        /// Client supplied token session identifier
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// Request to create a session token
        /// </summary>
        public bool CreateToken { get; set; }
    }
}
