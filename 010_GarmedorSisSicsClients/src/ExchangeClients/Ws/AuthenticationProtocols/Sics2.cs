/*
 * Runs the same single-round-trip login as Sics, but the request also says whether the server
 * should issue a token. The ack must carry a Token, which is stored next to the version in the
 * properties passed to SetConnectionOpened.
 */
using System;
using System.Collections.Generic;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols
{
    public class Sics2 : IClientAuthenticationProtocol
    {
        public string Protocol => "sics2";

        public Header ComposeConnectionRequestInfo(ICredentials credentials)
        {
            if (credentials is Credentials.SicsCredentials2 sicsCredentials)
            {
                return new Header
                {
                    { "Username", sicsCredentials.Username },
                    { "Password", sicsCredentials.Password },
                    { "ConnectionType", sicsCredentials.ConnectionType },
                    { "CreateToken", sicsCredentials.CreateToken.ToString() }
                };
            }
            throw new ArgumentException(nameof(credentials));
        }

        public bool HandleResponse(ConnectionContext context, IHeader header, ICredentials credentials)
        {
            // Uses the TryParseConnectionAck overload that also requires Token. An ack without it
            // fails even when every other field parses, whatever CreateToken was set to.
            if (ClientAuthenticationProtocolHelper.VerifyAck(context, header) &&
                WsClientHelper.TryParseConnectionAck(header, context.Logger, out Guid sessionId,
                    out Guid nodeId, out Guid secretKey, out Guid initializationVector, out string nodeName, out string sicsVersion, out string token))
            {
                context.WsClient.SetConnectionOpened(sessionId, nodeId, secretKey,
                    initializationVector, nodeName, new Dictionary<string, object>() { { "Token", token },
                        { "SicsVersion", sicsVersion } });
                return true;
            }
            return false;
        }
    }
}
