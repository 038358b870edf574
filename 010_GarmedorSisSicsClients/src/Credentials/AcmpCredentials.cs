/*
 * Holds ACMP login data: user name, password, server name and connection type, plus an optional
 * server id. Every value is fixed at construction.
 */
using System;
using Garmedor.Logging;

namespace Garmedor.Sis.Sics.Clients.Credentials
{
    public class AcmpCredentials : IUserCredentials
    {
        public string Username { get; }

        /// <summary>
        /// Only the password carries LogIgnore here.
        /// </summary>
        [LogIgnore]
        public string Password { get; }
        public string AcmpServerName { get; }
        public string ConnectionType { get; }
        public string AcmpServerId { get; }

        public AcmpCredentials(string username, string password, string acmpServerName, string connectionType, string acmpServerId = null)
        {
            Username = username ?? throw new ArgumentNullException(nameof(username));
            Password = password ?? throw new ArgumentNullException(nameof(password));
            AcmpServerName = acmpServerName ?? throw new ArgumentNullException(nameof(acmpServerName));
            ConnectionType = connectionType ?? throw new ArgumentNullException(nameof(connectionType));
            // The server id is the one value not checked for null and may stay unset.
            AcmpServerId = acmpServerId;
        }
    }
}
