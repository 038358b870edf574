/*
 * Runs a two-step challenge login for AcmpCredentials. The first request carries the user and
 * server names but no password. The server answers with a ConnectionSalt header, and the client
 * replies with a hash derived from the password, that salt and the iteration count. The follow-up
 * header goes to OnConnectionResponse through the callback given to SendAndAwaitHeader, so the
 * login's outcome is decided there and not by HandleResponse's return value.
 */
using System;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using Garmedor.Sis.Sics.Clients.Credentials;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols.Acmp
{
    public class Acmp1 : IClientAuthenticationProtocol
    {
        public string Protocol => "acmp";

        /// <summary>
        /// Builds the opening request from Username and AcmpServerName. Any other ICredentials type
        /// throws ArgumentException, so this protocol must be paired with AcmpCredentials.
        /// </summary>
        public Header ComposeConnectionRequestInfo(ICredentials credentials)
        {
            if (credentials is AcmpCredentials acmpCredentials)
            {
                Header header = new Header()
                {
                    { "Username", acmpCredentials.Username },
                    { "AcmpServerName", acmpCredentials.AcmpServerName }
                };
                // AcmpServerId is sent only when set; null or empty leaves the key out of the
                // header entirely.
                if (!string.IsNullOrEmpty(acmpCredentials.AcmpServerId))
                {
                    header.Add("AcmpServerId", acmpCredentials.AcmpServerId);
                }
                return header;
            }
            throw new ArgumentException(nameof(credentials));
        }

        public bool HandleResponse(ConnectionContext context, IHeader header, ICredentials credentials)
        {
            if (credentials is AcmpCredentials acmpCredentials)
            {
                if (ServicePortHelper.TryGetString(header, "HeaderType", out string headerType))
                {
                    if (headerType == HeaderType.ConnectionSalt.ToString())
                    {
                        context.Logger.LogDebug("ConnectionSalt recieved");
                        if (TryParseConnectionSaltHeader(header, context.Logger, out string salt, out int iterationCount))
                        {
                            // For a salt S and an IterationCount of 10000, the hash comes from the
                            // password, S and 10000; this class never puts the password itself in
                            // a header.
                            string hash = Hashing.Hash(acmpCredentials.Password, salt, iterationCount);
                            // The server's next header goes to OnConnectionResponse, which
                            // finishes the login; the hash header also carries the credentials'
                            // ConnectionType.
                            context.SendAndAwaitHeader(
                                ServicePortHelper.ComposeConnectionHashHeader(hash, acmpCredentials.ConnectionType),
                                h => { return OnConnectionResponse(context, h); });
                            // True means the hash was sent and the exchange goes on, not that the
                            // connection is open.
                            return true;
                        }
                    }
                    else if (headerType == HeaderType.ConnectionRefused.ToString())
                    {
                        WsClientHelper.ParseConnectionRefused(header, context.Logger, out ConnectionRefusedErrorCode resultCode, out string info);
                        context.WsClient.SetConnectionRefused(resultCode, info);
                    }
                    else
                    {
                        context.Logger.LogError($"Invalid header type '{headerType}'");
                    }
                }
                else
                {
                    context.Logger.LogError("Header type missing.");
                }
            }
            else
            {
                throw new ArgumentException(nameof(credentials));
            }
            return false;
        }

        private bool TryParseConnectionSaltHeader(IHeader header,  ILogger logger, out string salt, out int iterationCount)
        {
            // These defaults are needed because && may skip TryGetIterationCount, and C# requires
            // every out parameter to be assigned. On failure the caller sees null and 0.
            salt = null;
            iterationCount = 0;
            return WsClientHelper.TryGetSalt(header, logger, out salt) &&
                WsClientHelper.TryGetIterationCount(header, logger, out iterationCount);
        }
                
        /// <summary>
        /// Opens the connection only when VerifyAck accepts a ConnectionAck and every required ack
        /// field parses; a missing version only leaves sicsVersion unset.
        /// </summary>
        private bool OnConnectionResponse(ConnectionContext context, IHeader header)
        {
            if (ClientAuthenticationProtocolHelper.VerifyAck(context, header) &&
                WsClientHelper.TryParseConnectionAck(header, context.Logger, out Guid sessionId,
                    out Guid nodeId, out Guid secretKey, out Guid initializationVector, out string nodeName, out string sicsVersion))
            {
                context.WsClient.SetConnectionOpened(sessionId, nodeId, secretKey,
                    initializationVector, nodeName, new System.Collections.Generic.Dictionary<string, object>() { { "SicsVersion", sicsVersion } });
                return true;
            }
            return false;
        }
    }
}
