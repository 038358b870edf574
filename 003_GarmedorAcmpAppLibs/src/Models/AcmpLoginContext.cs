using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.Data;
using Garmedor.Sis.Sics.Clients.Credentials;

namespace Garmedor.Acmp.App.Libs.Models
{
	/// <summary>
	/// Login with user name and password against a named server; the server id is passed on and a
	/// token for later reconnects is asked for.
	/// </summary>
	public class AcmpLoginContext : LoginContext
    {

        public AcmpLoginContext(string sicsServer, int sicsPort, string username,
				string acmpServerName, string password, string acmpServerId)
            : base(new AcmpCredentials2(username, password, acmpServerName, ConnectionType, createToken: true, acmpServerId: acmpServerId), sicsServer, sicsPort)
        {
        }
    }
}
