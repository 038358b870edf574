/*
 * Reconnects with an existing session id instead of a user name and password, in a single round
 * trip. The request carries the session id and connection type, and the first response must
 * already be the ConnectionAck that opens the connection.
 */
using System;
using System.Collections.Generic;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols
{
    public class Session : IClientAuthenticationProtocol
    {
        public string Protocol => "session";

        public Header ComposeConnectionRequestInfo(ICredentials credentials)
        {
            if (credentials is Credentials.SessionCredentials sessionCredentials)
            {
                // SessionId is sent in its ToString form; credentials of any other type throw
                // ArgumentException.
                return new Header
                {
                    { "Session", sessionCredentials.SessionId.ToString() },
                    { "ConnectionType", sessionCredentials.ConnectionType }
                };
            }
            throw new ArgumentException(nameof(credentials));
        }

        public bool HandleResponse(ConnectionContext context, IHeader header, ICredentials credentials)
        {
            // Both checks must pass. A refused or malformed ack leaves the connection unopened and
            // returns false.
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
