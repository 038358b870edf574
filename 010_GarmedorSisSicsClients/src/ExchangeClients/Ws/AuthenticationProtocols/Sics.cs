/*
 * Logs in with a user name, password and connection type in a single request. It then opens the
 * connection from the ConnectionAck in the first response and stores the server version under
 * SicsVersion in the extra properties.
 */
using System;
using System.Collections.Generic;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols
{
    public class Sics : IClientAuthenticationProtocol
    {
        public string Protocol => "sics";

        public Header ComposeConnectionRequestInfo(ICredentials credentials)
        {
            if (credentials is Credentials.SicsCredentials sicsCredentials)
            {
                // The password goes into the header as given, unlike Acmp1, which sends only a
                // hash derived from a server salt.
                return new Header
                {
                    { "Username", sicsCredentials.Username },
                    { "Password", sicsCredentials.Password },
                    { "ConnectionType", sicsCredentials.ConnectionType }
                };
            }
            throw new ArgumentException(nameof(credentials));
        }

        public bool HandleResponse(ConnectionContext context, IHeader header, ICredentials credentials)
        {            
            // VerifyAck runs first, so a ConnectionRefused header is recorded on the client;
            // TryParseConnectionAck is reached only for an ack.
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
