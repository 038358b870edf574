using System;
using System.Collections.Generic;
using Garmedor.Sis.Sics.Clients.Credentials;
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
    public class AcmpDomain : IClientAuthenticationProtocol
    {
        public string Protocol => "acmpDomain";

        public Header ComposeConnectionRequestInfo(ICredentials credentials)
        {
            if (credentials is AcmpDomainCredentials acmpCredentials)
            {
                var header = new Header
                {
                    { "Username", acmpCredentials.Username },
                    { "Domain", acmpCredentials.Domain },
                    { "AcmpServerName", acmpCredentials.AcmpServerName },
                    { "Password", acmpCredentials.Password },
                    { "ConnectionType", acmpCredentials.ConnectionType },
                    { "CreateToken", acmpCredentials.CreateToken.ToString() }
                };

                if (!string.IsNullOrEmpty(acmpCredentials.AcmpServerId))
                    header.Add("AcmpServerId", acmpCredentials.AcmpServerId);

                return header;
            }

            throw new ArgumentException(nameof(credentials));
        }

        public bool HandleResponse(ConnectionContext context, IHeader header, ICredentials credentials)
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
