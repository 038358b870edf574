/*
 * Adapts a SicsClient to the IIcqlClient interface. Its parameterless connection events are
 * re-raised as EventHandler events with this object as sender. Incoming SICS messages are passed
 * on only when IcqlMessage.IsIcqlMessage accepts them. Each publish method forwards its arguments,
 * plus a prefixed logger, to the matching SicsClient call. It rethrows SicsClientException as
 * IcqlClientException with the original as inner exception, so callers such as BufferedIcqlClient
 * need to catch only the ICQL type. Dispose detaches all three handlers.
 */
using Garmedor.Logging;
using Garmedor.Sis.Sics.Clients;
using Garmedor.Sis.Sics.Clients.SimpleClients;
using Garmedor.Sis.Sics.Interfaces.Clients;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using System;

namespace Garmedor.Sis.Sics.Icql
{
    /// <summary>
    /// Impements ICQL client using SICS protocol.
    /// </summary>
    public sealed class IcqlClient : IIcqlClient
    {
        private readonly SicsClient sicsClient;
        private readonly ILogger logger;

        public bool IsConnected => sicsClient.IsConnected;

        public string Username => sicsClient.Username;

        public event EventHandler ConnectionClosed;
        public event EventHandler ConnectionOpened;
        public event EventHandler<IcqlMessageEventArgs> IcqlMessageReceived;

        public IcqlClient(SicsClient sicsClient, ILogger logger)
        {
            if (sicsClient == null)
                throw new ArgumentNullException(nameof(sicsClient));

            if (logger == null)
                throw new ArgumentNullException(nameof(logger));

            this.sicsClient = sicsClient;
            // Wraps the caller's logger so entries written through it during the publish calls
            // below carry the "[IcqlClient] " prefix.
            this.logger = new LoggerDecorator(logger, x => "[IcqlClient] " + x, 1000 * 10);

            this.sicsClient.ConnectionOpened += SicsClient_ConnectionOpened;
            this.sicsClient.ConnectionClosed += SicsClient_ConnectionClosed;
            this.sicsClient.OnMessage += SicsClient_OnMessage;
        }

        public void Dispose()
        {
            sicsClient.ConnectionOpened -= SicsClient_ConnectionOpened;
            sicsClient.ConnectionClosed -= SicsClient_ConnectionClosed;
            sicsClient.OnMessage -= SicsClient_OnMessage;
        }

        private void SicsClient_ConnectionOpened()
        {
            ConnectionOpened?.Invoke(this, EventArgs.Empty);
        }

        private void SicsClient_ConnectionClosed()
        {
            ConnectionClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Non-ICQL messages are dropped silently; event args are built only for accepted messages
        /// and only then offered to subscribers.
        /// </summary>
        private void SicsClient_OnMessage(ISicsMessage message)
        {
            if (IcqlMessage.IsIcqlMessage(message))
            {
                var e = IcqlMessageEventArgs.FromMessage(message);
                IcqlMessageReceived?.Invoke(this, e);
            }
        }

        public void PublishIcql(IcqlMessage message, string virtualRouter, string routingKey, Guid? messageId = null, string[] tagging = null)
        {
            try
            {
                sicsClient.PublishIcql(logger, message,
                    virtualRouter,
                    routingKey,
                    messageId,
                    tagging);
            }
            catch (SicsClientException ex)
            {
                // Only SicsClientException is translated; any other exception from the SICS layer
                // reaches the caller unchanged.
                throw new IcqlClientException("Exception occured while sending message.", ex);
            }
        }

        public void PublishIcql(string message, string virtualRouter, string routingKey, Guid? messageId = null, string[] tagging = null)
        {
            try
            {
                sicsClient.PublishIcql(logger, message,
                    virtualRouter,
                    routingKey,
                    messageId,
                    tagging);
            }
            catch (SicsClientException ex)
            {
                throw new IcqlClientException("Exception occured while sending message.", ex);
            }
        }

        /// <summary>
        /// T must be an IcqlMessage with a parameterless constructor; timeout and version are
        /// forwarded as given, so the defaults 10000 and 0 apply unless the caller overrides them.
        /// </summary>
        public T PublishIcqlAndAwaitAnswer<T>(IcqlMessage message, string virtualRouter, string routingKey,
            Guid? messageId = null, string[] tagging = null, int timeout = 10000,
            int version = 0) where T : IcqlMessage, new()
        {
            try
            {
               // Returns the answer produced by SicsClient directly; this wrapper adds no waiting
               // or conversion of its own.
               return sicsClient.PublishIcqlAndAwaitAnswer<T>(logger, message,
                    virtualRouter,
                    routingKey,
                    messageId,
                    tagging,
                    timeout,
                    version);
            }
            catch (SicsClientException ex)
            {
                throw new IcqlClientException("Exception occured while sending message.", ex);
            }
        }
    }
}
