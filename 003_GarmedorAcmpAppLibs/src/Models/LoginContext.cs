/*
 * Abstract base for the login variants. It holds the SICS server, port and credentials, all
 * settable after construction, plus the connection type that subclasses pass to their credentials.
 * The port defaults to 3950 when a subclass omits it.
 */
using Garmedor.Acmp.Data;
using Garmedor.Sis.Sics.Clients;
using Garmedor.Sis.Sics.Clients.Credentials;

namespace Garmedor.Acmp.App.Libs.Models
{
    public abstract class LoginContext
    {
		protected const string ConnectionType = "Mobile";
        public string SicsServer { get; set; }
        public int SicsPort { get; set; }
        public ICredentials Credentials { get; set; }

        protected LoginContext(ICredentials credentials, string sicsServer, int sicsPort = 3950)
        {
            SicsPort = sicsPort;
            SicsServer = sicsServer;
            Credentials = credentials;
        }
    }
}
