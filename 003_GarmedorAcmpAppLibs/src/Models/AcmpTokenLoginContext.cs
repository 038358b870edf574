/*
 * Login context that connects with a user name and a token for a named server, passing the base
 * class's Mobile connection type to the credentials.
 */
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.Data;
using Garmedor.Sis.Sics.Clients.Credentials;

namespace Garmedor.Acmp.App.Libs.Models
{
	public class AcmpTokenLoginContext : LoginContext
    {

        public AcmpTokenLoginContext(string sicsServer, int sicsPort, string username,
                string acmpServerName, string token)
            : base(new AcmpTokenCredentials(username, token, acmpServerName, ConnectionType), sicsServer, sicsPort)
        {
        }
    }
}
