using System;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Logging;

namespace Garmedor.Sis.Sics.Interfaces.Protocols
{
    [Serializable]
    public class SicsProtocolException : Exception
    {
        public SicsProtocolException(string message, Exception inner = null) : base(message, inner) { }
    }

    /// <summary>
    /// A WebSocket connection of a SICS service: waits for the server's ready header, sends the
    /// connection header of the derived protocol, hands the acknowledgement to it, then passes
    /// every received frame to OnDataReceived. The server certificate is checked by
    /// ServicePointManager.ServerCertificateValidationCallback.
    /// </summary>
    public abstract class WSProtocolBase
    {
        private static readonly TimeSpan HandshakeTimeout = TimeSpan.FromSeconds(30);
        private readonly string endpoint;
        private readonly ILogger logger;
        private readonly object sendLock = new object();
        private ClientWebSocket webSocket;

        protected WSProtocolBase(string endpoint, ILogger logger)
        {
            this.endpoint = endpoint ?? throw new ArgumentNullException(nameof(endpoint));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public Guid SessionId { get; protected set; }
        public string SicsNodeId { get; protected set; }
        public string SicsNodeName { get; protected set; }

        protected abstract string GetConnectionHeader();
        protected abstract void ProcessConnectionAck(string connectionAck);
        protected abstract void OnDataReceived(byte[] data);

        public void Open()
        {
            webSocket = new ClientWebSocket();
            webSocket.Options.RemoteCertificateValidationCallback = ServicePointManager.ServerCertificateValidationCallback;
            string ack;
            try
            {
                using (var timeout = new CancellationTokenSource(HandshakeTimeout))
                {
                    webSocket.ConnectAsync(new Uri(endpoint), timeout.Token).GetAwaiter().GetResult();
                    var ready = Encoding.UTF8.GetString(Receive(timeout.Token).GetAwaiter().GetResult());
                    if (!ready.Contains("ConnectionReady"))
                    {
                        throw new SicsProtocolException($"Unexpected first header '{ready}'.");
                    }
                    Send(Encoding.UTF8.GetBytes(GetConnectionHeader()));
                    ack = Encoding.UTF8.GetString(Receive(timeout.Token).GetAwaiter().GetResult());
                }
            }
            catch (Exception ex) when (!(ex is SicsProtocolException))
            {
                throw new SicsProtocolException("Connection failed: " + ex.Message, ex);
            }
            if (!ack.Contains("ConnectionAck"))
            {
                throw new SicsProtocolException($"Connection refused: '{ack}'.");
            }
            ProcessConnectionAck(ack);
            Task.Run(ReceiveLoop);
        }

        public void Close()
        {
            try
            {
                webSocket?.CloseAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                logger.LogException(ex, "Error while closing the WebSocket.", LogEntryLevel.Warning);
            }
        }

        public void Send(byte[] data) => Send(data, 0, data.Length);

        public void Send(byte[] data, int offset, int length)
        {
            lock (sendLock)
            {
                webSocket.SendAsync(new ArraySegment<byte>(data, offset, length), WebSocketMessageType.Binary, true, CancellationToken.None).GetAwaiter().GetResult();
            }
        }

        private async Task ReceiveLoop()
        {
            try
            {
                while (webSocket.State == WebSocketState.Open)
                {
                    var data = await Receive(CancellationToken.None);
                    if (data != null)
                    {
                        OnDataReceived(data);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogException(ex, "Sifs connection ended.", LogEntryLevel.Warning);
            }
        }

        /// <summary>
        /// One whole message; null once the server closes.
        /// </summary>
        private async Task<byte[]> Receive(CancellationToken token)
        {
            var buffer = new byte[16 * 1024];
            using (var message = new MemoryStream())
            {
                WebSocketReceiveResult result;
                do
                {
                    result = await webSocket.ReceiveAsync(new ArraySegment<byte>(buffer), token);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        return null;
                    }
                    message.Write(buffer, 0, result.Count);
                }
                while (!result.EndOfMessage);
                return message.ToArray();
            }
        }
    }
}
