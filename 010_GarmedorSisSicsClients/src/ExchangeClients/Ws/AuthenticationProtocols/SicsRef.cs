/*
 * Runs a single-round-trip login like Sics, sending a ReferenceId alongside the user name,
 * password and connection type. The ack is handled exactly as in Sics.
 */
using System;
using System.Collections.Generic;
using Garmedor.Sis.Sics.Clients.Credentials;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols
{
    public class SicsRef : IClientAuthenticationProtocol
    {
        public string Protocol => "sicsRef";

        public Header ComposeConnectionRequestInfo(ICredentials credentials)
        {
            // Requires SicsRefCredentials; other credential types throw ArgumentException before
            // any header is built.
            if (credentials is SicsRefCredentials refCredentials)
            {
                return new Header
                {
                    { "Username", refCredentials.Username },
                    { "Password", refCredentials.Password },
                    { "ConnectionType", refCredentials.ConnectionType },
                    { "ReferenceId", refCredentials.ReferenceId }
                };
            }
            throw new ArgumentException(nameof(credentials));
        }

        public bool HandleResponse(ConnectionContext context, IHeader header, ICredentials credentials)
        {            
            // Opens the connection with the parsed session id, node id, key, vector and node name;
            // a refusal or a missing field returns false instead.
            if (ClientAuthenticationProtocolHelper.VerifyAck(context, header) &&
                WsClientHelper.TryParseConnectionAck(header, context.Logger, out Guid sessionId,
                    out Guid nodeId, out Guid secretKey, out Guid initializationVector, out string nodeName, out string sicsVersion))
            {
                context.WsClient.SetConnectionOpened(sessionId, nodeId, secretKey,
                    initializationVector, nodeName, new Dictionary<string, object>() { { "SicsVersion", sicsVersion } });
                return true;
            }
            return false;
        }
    }
}
