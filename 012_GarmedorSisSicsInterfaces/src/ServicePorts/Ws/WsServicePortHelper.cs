namespace Garmedor.Sis.Sics.Interfaces.ServicePorts.Ws
{
    public static class WsServicePortHelper
    {
        /// <summary>
        /// The first header a WebSocket client sends: protocol version, the service it wants
        /// ("Routing", "Sifs") and its authentication protocol; the protocol's fields follow.
        /// </summary>
        public static Header ComposeWsConnectionRequestHeader(int version, string service, string authenticationProtocol)
        {
            return new Header
            {
                { "HeaderType", nameof(HeaderType.ConnectionRequest) },
                { "Version", version.ToString() },
                { "Service", service },
                { "AuthenticationProtocol", authenticationProtocol }
            };
        }
    }
}
