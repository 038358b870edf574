/*
 * SICS user name and password credentials that also carry a CreateToken flag. Unlike the other
 * fields, that flag can change after construction.
 */
using System;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces;
namespace Garmedor.Sis.Sics.Clients.Credentials
{
    public class SicsCredentials2 : IUserCredentials
    {
        public string Username { get; }
        [LogIgnore]
        public string Password { get; }
        public string ConnectionType { get; }
        /// <summary>
        /// A plain bool with no null check. It stays settable after construction, while the other
        /// values are fixed.
        /// </summary>
        public bool CreateToken { get; set; }

        public SicsCredentials2(string username, string password, string connectionType, bool createToken)
        {
            Username = username ?? throw new ArgumentNullException(nameof(username));
            Password = password ?? throw new ArgumentNullException(nameof(password));
            ConnectionType = connectionType ?? throw new ArgumentNullException(nameof(connectionType));
            CreateToken = createToken;
        }
    }
}
