/*
 * Token credentials for the acmpToken protocol. It copies user name, token, server name and
 * connection type into the request header, plus the server id when it is non-empty. These
 * credentials carry no password.
 */
using System;
using Garmedor.Logging;

namespace Garmedor.Sis.Sics.Clients.Credentials
{
    public class AcmpTokenCredentials : ICredentials
    {
        public string Username { get; }

        [LogIgnore]
        public string Token { get; }

        public string AcmpServerName { get; }
        public string ConnectionType { get; }
        public string AcmpServerId { get; }

        public AcmpTokenCredentials(string username, string token, string acmpServerName, string connectionType, string acmpServerId = null)
        {
            Username = username ?? throw new ArgumentNullException(nameof(username));
            Token = token ?? throw new ArgumentNullException(nameof(token));
            AcmpServerName = acmpServerName ?? throw new ArgumentNullException(nameof(acmpServerName));
            ConnectionType = connectionType ?? throw new ArgumentNullException(nameof(connectionType));
            AcmpServerId = acmpServerId;
        }
    }
}
