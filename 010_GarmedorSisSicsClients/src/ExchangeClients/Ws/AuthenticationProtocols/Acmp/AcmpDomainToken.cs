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
    public class AcmpDomainToken : IClientAuthenticationProtocol
    {
        public string Protocol => "acmpDomainToken";

        public Header ComposeConnectionRequestInfo(ICredentials credentials)
        {
            if (credentials is AcmpDomainTokenCredentials acmpCredentials)
            {
                var header = new Header
                {
                    { "Username", acmpCredentials.Username },
                    { "Domain", acmpCredentials.Domain },
                    { "AcmpServerName", acmpCredentials.AcmpServerName },
                    { "Token", acmpCredentials.Token },
                    { "ConnectionType", acmpCredentials.ConnectionType }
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
                if (WsClientHelper.TryParseConnectionAck(header, context.Logger, out Guid sessionId, out Guid nodeId, out Guid key, out Guid initializationVector, out string nodeName, out string sicsVersion))
                {
                    var properties = new Dictionary<string, object>
                    {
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
