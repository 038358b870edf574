/*
 * SICS credentials made of a user name, a token and a connection type. There is no password, so
 * the class implements only ICredentials.
 */
using System;
using Garmedor.Logging;

namespace Garmedor.Sis.Sics.Clients.Credentials
{
    public class SicsTokenCredentials : ICredentials
    {
        public string Username { get; }
        public string ConnectionType { get; }
        [LogIgnore]
        public string Token { get; }

        public SicsTokenCredentials(string username, string token, string connectionType)
        {
            Username = username ?? throw new ArgumentNullException(nameof(username));
            ConnectionType = connectionType ?? throw new ArgumentNullException(nameof(connectionType));
            // The token is checked last, so if both connectionType and token are null the
            // exception names connectionType.
            Token = token ?? throw new ArgumentNullException(nameof(token));
        }
    }
}
