using System;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Clients.ExchangeClients;

namespace Garmedor.Sis.Sics.Clients.SimpleClients
{
    public static class SicsClientFactory
    {
        /// <summary>
        /// A client for the endpoint's transport: ws/wss requests and answers over one WebSocket,
        /// tcp over TCP with a callback listener, http(s) over POST requests. A null
        /// callbackTargetType takes the transport's default.
        /// </summary>
        public static SicsClient GetRpcClient(string endpoint, bool encrypted, bool compressed, string virtualRouter, string callbackTargetType, string[] routingKeys, ILogger logger)
        {
            logger = logger ?? NullLogger.Instance;
            Func<ExchangeClient> createExchangeClient;
            switch (ProtocolHelper.GetProtocolType(endpoint))
            {
                case ProtocolType.Ws:
                    createExchangeClient = () => new ExchangeRpcWsClient(endpoint, encrypted, compressed, logger, callbackTargetType);
                    break;
                case ProtocolType.Tcp:
                    createExchangeClient = () => new ExchangeRpcTcpClient(endpoint, encrypted, compressed, logger, callbackTargetType);
                    break;
                default:
                    createExchangeClient = () => new ExchangeHttpClient(endpoint, encrypted, compressed);
                    break;
            }
            return new SicsClient(endpoint, virtualRouter, routingKeys, logger, createExchangeClient);
        }
    }
}
