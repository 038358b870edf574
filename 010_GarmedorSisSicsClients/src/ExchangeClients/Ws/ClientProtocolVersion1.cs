using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Sis.Sics.Clients.Credentials;
using Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using Garmedor.Sis.Sics.Interfaces.ServicePorts.Ws;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws
{
    /// <summary>
    /// Protocol version 1: sends one connection request header carrying the authentication fields
    /// and leaves the response to the authentication protocol.
    /// </summary>
    public class ClientProtocolVersion1 : IClientProtocolVersion
    {
        private readonly IClientAuthenticationProtocol clientAuthenticationProtocol;

        public ClientProtocolVersion1(IClientAuthenticationProtocol clientAuthenticationProtocol)
        {
            this.clientAuthenticationProtocol = clientAuthenticationProtocol ?? throw new ArgumentNullException(nameof(clientAuthenticationProtocol));
            var legacyProtocols = new[] { "sics", "acmp" };
            // Only the protocol names "sics" and "acmp" are legacy; this selects the header text
            // format used when sending.
            this.AuthenticationProtocolIsLegacy = legacyProtocols.Contains(this.clientAuthenticationProtocol.Protocol);
        }

        public bool AuthenticationProtocolIsLegacy { get; }

        public int Version => 1;

        public bool HandleInitialHeader(ConnectionContext context, ICredentials credentials)
        {
            var assemblyVersion = 1;
            var header = WsServicePortHelper.ComposeWsConnectionRequestHeader(assemblyVersion, "Routing", clientAuthenticationProtocol.Protocol);

            var authHeader = clientAuthenticationProtocol.ComposeConnectionRequestInfo(credentials);
            // Auth fields are added after the routing fields; the cast requires the composed info
            // to be a Dictionary<string, string>.
            foreach (var pair in (Dictionary<string, string>)authHeader)
            {
                header.Add(pair.Key, pair.Value);
            }

            context.SendAndAwaitHeader(header, h => OnResponseHeader(context, h, credentials));

            // True only means the request was sent; the outcome comes later through the response
            // handler.
            return true;
        }

        private bool OnResponseHeader(ConnectionContext context, IHeader header, ICredentials credentials)
        {
            return clientAuthenticationProtocol.HandleResponse(context, header, credentials);
        }
    }
}
