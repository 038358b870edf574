/*
 * Plain SICS user name and password with a connection type. Each of the three is required, and
 * none can change after construction.
 */
using System;
using Garmedor.Logging;
namespace Garmedor.Sis.Sics.Clients.Credentials
{
    public class SicsCredentials : IUserCredentials
    {
        public string Username { get; }
        [LogIgnore]
        public string Password { get; }
        public string ConnectionType { get; }

        public SicsCredentials(string username, string password, string connectionType)
        {
            Username = username ?? throw new ArgumentNullException(nameof(username));
            Password = password ?? throw new ArgumentNullException(nameof(password));
            ConnectionType = connectionType ?? throw new ArgumentNullException(nameof(connectionType));
        }
    }
}
