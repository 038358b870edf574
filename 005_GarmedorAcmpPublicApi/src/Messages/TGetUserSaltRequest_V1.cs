using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get user salt request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetUserSalt")]
    public class TGetUserSaltRequest_V1 : IcqlMessage
    {
        /// <summary>
        /// Username of user to obtain salt for
        /// </summary>
        public string Username { get; set; }
    }
}
