using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System;
using System.Security.Cryptography;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Remove token request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "RemoveToken")]
    public class TRemoveTokenRequest_V1 : IcqlMessage
    {
        /// <summary>
        /// Name of token to remove
        /// </summary>
        public string Token { get; set; }
    }
}
