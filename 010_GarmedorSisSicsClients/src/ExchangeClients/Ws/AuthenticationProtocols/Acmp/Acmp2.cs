using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Clients.Credentials;
using Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols.Acmp.PasswordHashAlgorithms;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using Header = Garmedor.Sis.Sics.Interfaces.ServicePorts.Header;
#if ANDROID
using IHeader = Java.Util.Dictionary;
#elif IOS
using IHeader = Foundation.NSDictionary;
#else
using IHeader = Garmedor.Sis.Sics.Interfaces.ServicePorts.IHeader;
#endif

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols.Acmp
{
    public class Acmp2 : IClientAuthenticationProtocol
    {
        public string Protocol => "acmp2";

        private readonly Dictionary<int, IAcmpPasswordHashAlgorithm> passwordHashAlgorithms = new IAcmpPasswordHashAlgorithm[] { new AcmpPasswordHashAlgorithm4() }.ToDictionary(a => a.PasswordVersion);

        public Header ComposeConnectionRequestInfo(ICredentials credentials)
        {
            if (credentials is AcmpCredentials2 acmpCredentials)
            {
                var header = new Header
                {
                    { "Username", acmpCredentials.Username },
                    { "AcmpServerName", acmpCredentials.AcmpServerName },
                };

                if (!string.IsNullOrEmpty(acmpCredentials.AcmpServerId))
                    header.Add("AcmpServerId", acmpCredentials.AcmpServerId);

                return header;
            }

            throw new ArgumentException(nameof(credentials));
        }

        public bool HandleResponse(ConnectionContext context, IHeader header, ICredentials credentials)
        {
            if (credentials is AcmpCredentials2 acmpCredentials)
            {
                if (ServicePortHelper.TryGetString(header, "HeaderType", out string headerType))
                {
                    if (headerType == "ConnectionSalt")
                    {
                        context.Logger.LogDebug("ConnectionSalt recieved");

                        if (TryParseConnectionSaltHeader(header, context.Logger, out string salt,
                            out int iterationCount, out int passwordVersion))
                        {
                            if (!passwordHashAlgorithms.TryGetValue(passwordVersion, out IAcmpPasswordHashAlgorithm hashAlgorithm))
                            {
                                context.WsClient.SetConnectionRefused(ConnectionRefusedErrorCode.Unknown, $"Password version '{passwordVersion}' is not supported");
                            }
                            else
                            {
                                var hash = hashAlgorithm.Hash(acmpCredentials.Password, salt, iterationCount);
                                context.SendAndAwaitHeader(ServicePortHelper.ComposeConnectionHashHeader(hash, acmpCredentials.ConnectionType, acmpCredentials.CreateToken),
                                    h =>
                                    {
                                        return OnConnectionResponse(context, h);
                                    });

                                return true;
                            }
                        }
                    }
                    else if (headerType == "ConnectionRefused")
                    {
                        WsClientHelper.ParseConnectionRefused(header, context.Logger, out ConnectionRefusedErrorCode resultCode, out string errorInfo);
                        context.WsClient.SetConnectionRefused(resultCode, errorInfo);
                    }
                    else
                        context.Logger.LogError($"Invalid header type '{headerType}'");
                }
                else
                    context.Logger.LogError("Header type missing.");
            }
            else
                throw new ArgumentException(nameof(credentials));

            return false;
        }

        private bool TryParseConnectionSaltHeader(IHeader header, ILogger logger, out string salt, out int iterationCount, out int passwordVersion)
        {
            salt = null;
            iterationCount = 0;
            passwordVersion = 0;

            if (WsClientHelper.TryGetSalt(header, logger, out salt))
                if (WsClientHelper.TryGetIterationCount(header, logger, out iterationCount))
                    if (WsClientHelper.TryGetPasswordVersion(header, logger, out passwordVersion))
                        return true;
            return false;
        }

        private bool OnConnectionResponse(ConnectionContext context, Interfaces.ServicePorts.IHeader header)
        {
            if (ClientAuthenticationProtocolHelper.VerifyAck(context, header))
            {
                if (WsClientHelper.TryParseConnectionAck(header, context.Logger, out Guid sessionId, out Guid nodeId, out Guid key, out Guid initializationVector, out string nodeName, out string sicsVersion, out string token))
                {
                    var properties = new Dictionary<string, object>
                    {
                        {"Token", token},
                        {"SicsVersion", sicsVersion}
                    };
                    context.WsClient.SetConnectionOpened(sessionId, nodeId, key, initializationVector, nodeName, properties);
                    return true;
                }
            }
            return false;
        }
    }
}
