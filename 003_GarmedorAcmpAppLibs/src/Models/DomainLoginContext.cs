/*
 * Login context for domain accounts: user name, password and domain go into the credentials
 * together with the server name, the server id and the Mobile connection type.
 */
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.Data;
using Garmedor.Sis.Sics.Clients.Credentials;

namespace Garmedor.Acmp.App.Libs.Models
{
	public class DomainLoginContext : LoginContext
    {
		public DomainLoginContext(string sicsServer, int sicsPort, string username, string password, string acmpServerName, string domain, string acmpServerId)
			: base(new AcmpDomainCredentials(username, password, acmpServerName, domain, ConnectionType, acmpServerId: acmpServerId), sicsServer, sicsPort)
		{
		}
    }
}
