/*
 * Domain-user token credentials for the acmpDomainToken protocol. They implement ICredentials
 * rather than IUserCredentials, so there is no password, only a token. That protocol sends all
 * values in one header, and its accepted reply passes on only the SICS version.
 */
using System;
using System.ComponentModel;
using Garmedor.Logging;

namespace Garmedor.Sis.Sics.Clients.Credentials
{
    public class AcmpDomainTokenCredentials : ICredentials
    {
        public string Username { get; }

        [LogIgnore]
        public string Token { get; }

        public string AcmpServerName { get; }
        public string Domain { get; set; }
        public string ConnectionType { get; }
        public string AcmpServerId { get; }

        /// <summary>
        /// This is the only constructor, so each use goes through the obsolete warning.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Do not use this. Only use this when you are sure your ACMP supports token for domain users.")]
        public AcmpDomainTokenCredentials(string username, string token, string acmpServerName, string domain, string connectionType, string acmpServerId = null)
        {
            Username = username ?? throw new ArgumentNullException(nameof(username));
            Token = token ?? throw new ArgumentNullException(nameof(token));
            AcmpServerName = acmpServerName ?? throw new ArgumentNullException(nameof(acmpServerName));
            Domain = domain ?? throw new ArgumentNullException(nameof(domain));
            ConnectionType = connectionType ?? throw new ArgumentNullException(nameof(connectionType));
            AcmpServerId = acmpServerId;
        }
    }
}
