/*
 * Creates the protocol object for a SIFS connection from an endpoint string, after checking that
 * no argument is null. ProtocolHelper classifies the endpoint, and only the Ws type yields a
 * protocol, a WSSifsProtocol. Any other type throws NotImplementedException naming the protocol
 * part of the endpoint.
 */
using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces.Protocols;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using System;

namespace Garmedor.Sis.Sics.Clients.Sifs
{
    public static class SifsProtocolFactory
    {
        public static ISifsProtocol GetProtocol(string endpoint, string username, string password, ILogger logger)
        {
            if (endpoint == null)
                throw new ArgumentNullException("endpoint");
            if (username == null)
                throw new ArgumentNullException("username");
            if (password == null)
                throw new ArgumentNullException("password");
            if (logger == null)
                throw new ArgumentNullException("logger");

            // Only the endpoint decides which implementation is built; the credentials and the
            // logger are passed through unchanged.
            var protocolType = ProtocolHelper.GetProtocolType(endpoint);
            switch (protocolType)
            {
                case ProtocolType.Ws:
                    return new WSSifsProtocol(endpoint, username, password, logger);
                default:
                    throw new NotImplementedException($"Sifs for protocol type \"{ProtocolHelper.GetProtocolString(endpoint)}\" not implemented.");
            }
        }
    }
}
