using System;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Login acmp user request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "LoginAcmpUser")]
    public class TLoginAcmpUserRequest_V1 : IcqlMessage
    {
        /// <summary>
        /// Client supplied username
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Client supplied password
        /// </summary>
        [LogIgnore]
        public string PasswordHash { get; set; }
        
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
