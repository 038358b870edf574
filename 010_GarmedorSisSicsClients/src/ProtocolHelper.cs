using System;

namespace Garmedor.Sis.Sics.Clients
{
    internal static class ProtocolHelper
    {
        /// <summary>
        /// The transport of an endpoint by its scheme: ws/wss, tcp, otherwise http(s).
        /// </summary>
        public static ProtocolType GetProtocolType(string endpoint)
        {
            switch (GetProtocolString(endpoint))
            {
                case "ws":
                case "wss":
                    return ProtocolType.Ws;
                case "tcp":
                    return ProtocolType.Tcp;
                default:
                    return ProtocolType.Http;
            }
        }

        public static string GetProtocolString(string endpoint) => new Uri(endpoint).Scheme.ToLowerInvariant();
    }
}
