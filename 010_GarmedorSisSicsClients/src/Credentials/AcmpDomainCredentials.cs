/*
 * ACMP domain-user credentials for the acmpDomain protocol. That protocol copies every value,
 * including the plain password and CreateToken as text, into a single request header. The server
 * id is added only when it is non-empty.
 */
using System;
using System.ComponentModel;
using Garmedor.Logging;

namespace Garmedor.Sis.Sics.Clients.Credentials
{
    public class AcmpDomainCredentials : IUserCredentials
    {
        public string Username { get; }

        [LogIgnore]
        public string Password { get; }

        public string AcmpServerName { get; }
        /// <summary>
        /// Domain is settable, but the constructor still rejects a null domain.
        /// </summary>
        public string Domain { get; set; }

        public string ConnectionType { get; }
        public bool CreateToken { get; set; }
        public string AcmpServerId { get; }

        /// <summary>
        /// Only this constructor lets CreateToken start as true, and it is hidden from completion
        /// and marked obsolete.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Do not use this. Only use this when you are sure your ACMP supports token for domain users.")]
        public AcmpDomainCredentials(string username, string password, string acmpServerName, string domain, string connectionType, bool createToken, string acmpServerId = null)
        {
            Username = username ?? throw new ArgumentNullException(nameof(username));
            Password = password ?? throw new ArgumentNullException(nameof(password));
            AcmpServerName = acmpServerName ?? throw new ArgumentNullException(nameof(acmpServerName));
            Domain = domain ?? throw new ArgumentNullException(nameof(domain));
            ConnectionType = connectionType ?? throw new ArgumentNullException(nameof(connectionType));
            CreateToken = createToken;
            AcmpServerId = acmpServerId;
        }

        /// <summary>
        /// The usual entry point: it passes createToken as false to the full constructor, so a
        /// domain user asks for no token unless CreateToken is set afterwards.
        /// </summary>
        public AcmpDomainCredentials(string username, string password, string acmpServerName, string domain, string connectionType, string acmpServerId = null)
            :this(username, password, acmpServerName, domain, connectionType, false, acmpServerId)
        {

        }
    }
}
