/*
 * Login context that signs in with an existing session id instead of a name and password, using
 * the Mobile connection type.
 */
using Garmedor.Sis.Sics.Clients.Credentials;
using System;

namespace Garmedor.Acmp.App.Libs.Models
{
	public class AcmpSessionLoginContext : LoginContext
    {

        public AcmpSessionLoginContext(string sicsServer, int sicsPort, Guid sessionId)
            : base(new SessionCredentials(sessionId, connectionType: ConnectionType), sicsServer, sicsPort)
        {
        }
    }
}
