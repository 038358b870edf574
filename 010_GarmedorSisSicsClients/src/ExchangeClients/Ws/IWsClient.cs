using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using System;
using System.Collections.Generic;
using System.Threading;
using Header = Garmedor.Sis.Sics.Interfaces.ServicePorts.Header;

#if ANDROID
using IHeader = Java.Util.Dictionary;
#elif IOS
using IHeader = Foundation.NSDictionary;
#else
using IHeader = Garmedor.Sis.Sics.Interfaces.ServicePorts.IHeader;
#endif

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws
{
    public interface IWsClient
    {
        void SetConnectionRefused(ConnectionRefusedErrorCode resultCode, string info);
        void SetConnectionOpened(Guid sessionId, Guid nodeId, Guid secretKey, Guid initializationVector,
            string nodeName, Dictionary<string, object> authenticationProtocolProperties = null);
        void SendAndAwaitHeader(Interfaces.ServicePorts.Header header, Func<IHeader, bool> handler, CancellationToken token);
    }
}
