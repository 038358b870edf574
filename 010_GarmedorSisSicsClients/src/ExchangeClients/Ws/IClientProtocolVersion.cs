/*
 * A protocol version handler that starts the connection handshake from the credentials.
 */
using Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws
{
    public interface IClientProtocolVersion
    {
        int Version { get; }
        bool AuthenticationProtocolIsLegacy { get; }
        bool HandleInitialHeader(ConnectionContext context, ICredentials credentials);
    }
}
