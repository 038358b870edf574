using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.Data;
using SICS2_Icql = Garmedor.Sis.Sics.Icql.SICS2;
using SICS2_Messages = Garmedor.Sis.Sics.Interfaces.Messages.SICS.SICS2;
using Garmedor.Sis.Sics.Clients.Credentials;

namespace Garmedor.Acmp.App.Libs.Models
{
	/// <summary>
	/// Login with user name and password against a named server; the server id is passed on and
	/// accepted.
	/// </summary>
	public class AcmpLoginContext : LoginContext
    {

        public AcmpLoginContext(string sicsServer, int sicsPort, string username,
				string acmpServerName, string password, string acmpServerId)
            : base(new AcmpCredentials2(username, password, acmpServerName, ConnectionType, acceptsServerId: true, acmpServerId: acmpServerId), sicsServer, sicsPort)
        {
        }
    }
}
