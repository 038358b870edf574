/*
 * ACMP password credentials for the acmp2 protocol. Acmp2 sends only the user name, the server
 * name and, when non-empty, the server id in the request header. It then hashes the password with
 * the salt and iteration count the server returns, and sends the hash with ConnectionType and
 * CreateToken.
 */
using System;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces;
namespace Garmedor.Sis.Sics.Clients.Credentials
{
    public class AcmpCredentials2 : IUserCredentials
    {
        public string Username { get; }
        [LogIgnore]
        public string Password { get; }
        public string AcmpServerName { get; }
        public string ConnectionType { get; }
        /// <summary>
        /// CreateToken is settable, and Acmp2 reads it only when it builds the hash header, after
        /// the salt reply.
        /// </summary>
        public bool CreateToken { get; set; }
        public string AcmpServerId { get; }

        public AcmpCredentials2(
            string username,
            string password,
            string acmpServerName,
            string connectionType,
            bool createToken,
            string acmpServerId = null)
        {
            Username = username ?? throw new ArgumentNullException(nameof(username));
            Password = password ?? throw new ArgumentNullException(nameof(password));
            AcmpServerName = acmpServerName ?? throw new ArgumentNullException(nameof(acmpServerName));
            ConnectionType = connectionType ?? throw new ArgumentNullException(nameof(connectionType));
            CreateToken = createToken;
            AcmpServerId = acmpServerId;
        }
    }
}
