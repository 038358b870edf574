using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using Header = Garmedor.Sis.Sics.Interfaces.ServicePorts.Header;

#if ANDROID
using IHeader = Java.Util.Dictionary;
#elif IOS
using IHeader = Foundation.NSDictionary;
#else
using IHeader = Garmedor.Sis.Sics.Interfaces.ServicePorts.IHeader;
#endif

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols
{
    public interface IClientAuthenticationProtocol
    {
        string Protocol { get; }
        Header ComposeConnectionRequestInfo(ICredentials credentials);
        bool HandleResponse(ConnectionContext context, IHeader header, ICredentials credentials);
    }
}
