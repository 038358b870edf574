/*
 * Wraps an ICQL client so that publishes that cannot go out yet are kept for later. A message is
 * sent directly while the inner client reports itself connected. If it is not connected, or the
 * send throws an IcqlClientException, the message is parked in a thread-safe queue. Each
 * ConnectionOpened from the inner client starts a background drain of that queue and then
 * re-raises the event. Received-message and closed events are forwarded with this wrapper as
 * sender.
 */
using Garmedor.Logging;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Garmedor.Sis.Sics.Icql
{
    public sealed class BufferedIcqlClient : IIcqlPublisher, IDisposable
    {
        private readonly IIcqlClient icqlClient;
        /// <summary>
        /// Holds publishes made while disconnected or after a failed send; only
        /// ProcessMessageQueueProc empties it, and that runs only after a ConnectionOpened.
        /// </summary>
        private readonly ConcurrentQueue<MessageQueueItem> messageQueue;

        private ILogger logger;

        public event EventHandler<IcqlMessageEventArgs> IcqlMessageReceived;
        public event EventHandler ConnectionOpened;
        public event EventHandler ConnectionClosed;

        public bool IsConnected => icqlClient.IsConnected;

        /// <summary>
        /// Subscribing to the inner ConnectionOpened is what drives queue draining. The logger is
        /// checked first, so passing both arguments as null reports logger.
        /// </summary>
        public BufferedIcqlClient(IIcqlClient icqlClient, ILogger logger)
        {
            if (logger == null)
                throw new ArgumentNullException(nameof(logger));

            this.logger = logger;

            if (icqlClient == null)
                throw new ArgumentNullException(nameof(icqlClient));

            this.icqlClient = icqlClient;
            this.icqlClient.ConnectionOpened += IcqlClient_ConnectionOpened;
            this.icqlClient.ConnectionClosed += IcqlClient_ConnectionClosed;
            this.icqlClient.IcqlMessageReceived += IcqlClient_IcqlMessageReceived;

            this.messageQueue = new ConcurrentQueue<MessageQueueItem>();
        }

        public void Dispose()
        { 
            icqlClient.ConnectionOpened -= IcqlClient_ConnectionOpened;
            icqlClient.ConnectionClosed -= IcqlClient_ConnectionClosed;
        }

        private void IcqlClient_ConnectionOpened(object sender, EventArgs e)
        {
            OnConnectionOpened();
        }

        private void OnConnectionOpened()
        {
            // Starts the drain on a thread-pool task without waiting for it, so ConnectionOpened
            // subscribers may run while queued messages are still being sent, and a new direct
            // publish can overtake older queued ones.
            Task.Factory.StartNew(() => ProcessMessageQueueProc());

            ConnectionOpened?.Invoke(this, EventArgs.Empty);
        }

        private void IcqlClient_ConnectionClosed(object sender, EventArgs e)
        {
            OnConnectionClosed();
        }

        private void OnConnectionClosed()
        {
            ConnectionClosed?.Invoke(this, EventArgs.Empty);
        }



        private void IcqlClient_IcqlMessageReceived(object sender, IcqlMessageEventArgs e)
        {
            OnIcqlMessageReceived(e);
        }

        private void OnIcqlMessageReceived(IcqlMessageEventArgs e)
        {
            IcqlMessageReceived?.Invoke(this, e);
        }

        public void PublishIcql(IcqlMessage message, string virtualRouter, string routingKey, Guid? messageId = null, string[] tagging = null)
        {
            // Serialised with ToIcql first, so the queue only stores strings.
            PublishIcql(message.ToIcql(), virtualRouter, routingKey, messageId, tagging);
        }

        public void PublishIcql(string message, string virtualRouter, string routingKey, Guid? messageId = null, string[] tagging = null)
        {
            // A failed direct send falls through to the queue instead of reaching the caller;
            // other exception types still propagate.
            if (icqlClient.IsConnected)
            {
                try
                {
                    icqlClient.PublishIcql(message, virtualRouter, routingKey, messageId, tagging);
                    return;
                }
                catch (IcqlClientException) { }
            }

            messageQueue.Enqueue(new MessageQueueItem()
            {
                Message = message,
                VirtualRouter = virtualRouter,
                RoutingKey = routingKey,
                MessageId = messageId,
                Tagging = tagging
            });
        }

        private void ProcessMessageQueueProc()
        {
            logger.LogMessage("Start working on MessageQueue...", LogEntryLevel.Debug);

            // TryDequeue ends the loop once the queue is empty, so with nothing queued the method
            // only logs start and stop.
            while (messageQueue.TryDequeue(out MessageQueueItem item))
            {
                try
                {
                    icqlClient.PublishIcql(item.Message, item.VirtualRouter, item.RoutingKey, item.MessageId, item.Tagging);
                }
                catch (IcqlClientException ex)
                {
                    logger.LogException(ex, null, LogEntryLevel.Error);

                    // The failed item goes back to the tail and draining stops until the next
                    // ConnectionOpened; with queue A,B a failure on A leaves B,A.
                    messageQueue.Enqueue(item);
                    return;
                }
            }

            logger.LogMessage("Stopped working on MessageQueue...", LogEntryLevel.Debug);
        }

        /// <summary>
        /// Captures every PublishIcql argument so a queued send is replayed with the same router,
        /// key, id and tags.
        /// </summary>
        private class MessageQueueItem
        {
            public string Message { get; set; }
            public string VirtualRouter { get; set; }
            public string RoutingKey { get; set; }
            public Guid? MessageId { get; set; }
            public string[] Tagging { get; set; }
        }
    }
}
