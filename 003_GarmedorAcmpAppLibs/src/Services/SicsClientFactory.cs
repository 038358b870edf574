/*
 * Wraps the library's static RPC client factory behind ISicsClientFactory, reusing the logger
 * checked at construction for every client it creates.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Sis.Sics.Clients.SimpleClients;
using Garmedor.Sis.Sics.Interfaces.Clients;
using Garmedor.Logging;
using System;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class SicsClientFactory : ISicsClientFactory
    {
        private readonly ILogger logger;


        public SicsClientFactory(ILogger logger)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }


        public ISicsClient Create(string endpoint, string virtualRouter, string[] routingKeys)
        {
            // The two false flags and the null argument are the same for every client; only the
            // endpoint, router and routing keys vary.
            return global::Garmedor.Sis.Sics.Clients.SimpleClients.SicsClientFactory.GetRpcClient(endpoint, false, false, virtualRouter, null, routingKeys, logger);
        }
    }
}
