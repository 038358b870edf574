using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get user salt response
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetUserSaltResponse")]
    public class TGetUserSaltResponse_V1 : IcqlMessage
    {
        /// <summary>
        /// Salted password version
        /// </summary>
        public int PasswordVersion { get; set; } = 4;

        /// <summary>
        /// Salt in base64
        /// </summary>
        public string Salt { get; set; }

        /// <summary>
        /// Number of iterations for the salt/hash process
        /// </summary>
        public int IterationCount { get; set; }
    }
}
