using System;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using System.Threading;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws
{
    /// <summary>
    /// Gives authentication protocols the client, logger and handshake cancellation token.
    /// </summary>
    public class ConnectionContext
    {
        public IWsClient WsClient { get; }
        public ILogger Logger { get; }
        public CancellationToken Token { get; }

        public ConnectionContext(IWsClient wsClient, ILogger logger, CancellationToken token)
        {
            WsClient = wsClient ?? throw new ArgumentNullException(nameof(wsClient));
            Logger = logger ?? throw new ArgumentNullException(nameof(logger));
            Token = token;
        }

        public void SendAndAwaitHeader(Header header, Func<IHeader, bool> handler)
        {
            WsClient.SendAndAwaitHeader(header, handler, Token);
        }
    }
}
