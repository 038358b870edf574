/*
 * Runs a single-round-trip login that sends a user name and a token in place of a password. It
 * then opens the connection from the first response exactly as Sics does.
 */
using System;
using System.Collections.Generic;
using Garmedor.Sis.Sics.Clients.Credentials;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols
{
    public class SicsToken : IClientAuthenticationProtocol
    {
        public string Protocol => "sicsToken";

        public Header ComposeConnectionRequestInfo(ICredentials credentials)
        {
            // Requires SicsTokenCredentials; the header carries a Token key and no Password key.
            if (credentials is SicsTokenCredentials tokenCredentials)
            {
                return new Header
                {
                    { "Username", tokenCredentials.Username },
                    { "Token", tokenCredentials.Token },
                    { "ConnectionType", tokenCredentials.ConnectionType }
                };
            }
            throw new ArgumentException(nameof(credentials));
        }

        public bool HandleResponse(ConnectionContext context, IHeader header, ICredentials credentials)
        {            
            // A ConnectionRefused reply is recorded by VerifyAck; only a full ack with every
            // required field opens the connection and returns true.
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
