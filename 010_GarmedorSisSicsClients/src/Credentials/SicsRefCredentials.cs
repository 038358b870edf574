/*
 * SICS user name and password credentials that also carry a reference id.
 */
using System;
using Garmedor.Logging;
namespace Garmedor.Sis.Sics.Clients.Credentials
{
    public class SicsRefCredentials : IUserCredentials
    {
        public string Username { get; }
        [LogIgnore]
        public string Password { get; }
        public string ConnectionType { get; }

        public string ReferenceId { get; }
        public SicsRefCredentials(string username, string password, string connectionType, string referenceId)
        {
            Username = username ?? throw new ArgumentNullException(nameof(username));
            Password = password ?? throw new ArgumentNullException(nameof(password));
            ConnectionType = connectionType ?? throw new ArgumentNullException(nameof(connectionType));
            // The reference id is required, unlike the optional server ids of the ACMP
            // credentials.
            ReferenceId = referenceId ?? throw new ArgumentNullException(nameof(referenceId));
        }
    }
}
