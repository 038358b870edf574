using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Logout acmp user request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "LogoutAcmpUser")]
    public class TLogoutAcmpUserRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Session ID
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// Version of logout acmp user request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. Unlike the login messages, this one derives from PublicApiRequest and
            // carries the SessionId to end.
            get { return 1; }
        }
    }
}
