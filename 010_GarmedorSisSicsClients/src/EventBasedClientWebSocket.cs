using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Net.WebSockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Logging;

namespace Garmedor.Sis.Sics.Clients
{
    /// <summary>
    /// A WebSocket (System.Net.WebSockets.ClientWebSocket) that reports through events: text
    /// frames as MessageReceived, binary frames as DataReceived, failures as Error and the end of
    /// the connection once as Closed. Open returns at once and connects in the background. Send
    /// writes binary frames. The server certificate is checked by
    /// ServicePointManager.ServerCertificateValidationCallback (which CertifacteValidationService
    /// sets), else it must be valid.
    /// </summary>
    internal class EventBasedClientWebSocket
    {
        private readonly Uri endpoint;
        private readonly ILogger logger;
        private readonly object sendLock = new object();
        private readonly ClientWebSocket webSocket = new ClientWebSocket();
        private Task receiveTask = Task.CompletedTask;
        private int closedRaised;

        public event EventHandler<Exception> Error;
        public event EventHandler<string> MessageReceived;
        public event EventHandler<byte[]> DataReceived;
        public event EventHandler Closed;

        public EventBasedClientWebSocket(string endpoint, ILogger logger)
        {
            this.endpoint = new Uri(endpoint);
            this.logger = logger;
            webSocket.Options.RemoteCertificateValidationCallback = ValidateCertificate;
        }

        private X509Certificate2 remoteCertificate;
        private X509Certificate2 remoteTopCertificate;

        /// <summary>
        /// The top certificate of the server's chain at the last check (the server's own when the
        /// chain ends there). A top that is no root but names its issuer's certificate (authority
        /// information access) gives that issuer, fetched from the server just accepted.
        /// </summary>
        public X509Certificate2 RemoteRootCertificate =>
            remoteTopCertificate == null || remoteTopCertificate.SubjectName.RawData.SequenceEqual(remoteTopCertificate.IssuerName.RawData)
                ? remoteTopCertificate
                : DownloadIssuer(remoteTopCertificate) ?? remoteTopCertificate;

        public void Open(CancellationToken token)
        {
            receiveTask = Task.Run(async () =>
            {
                try
                {
                    await webSocket.ConnectAsync(endpoint, token);
                    await ReceiveLoop();
                }
                catch (Exception ex)
                {
                    Error?.Invoke(this, ex);
                }
                RaiseClosed();
            });
        }

        public void Send(byte[] data, int offset, int count)
        {
            lock (sendLock)
            {
                webSocket.SendAsync(new ArraySegment<byte>(data, offset, count), WebSocketMessageType.Binary, true, CancellationToken.None).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Sends the close frame and waits (up to 5 s) until the server has closed too.
        /// </summary>
        public void Close()
        {
            try
            {
                if (webSocket.State == WebSocketState.Open)
                {
                    lock (sendLock)
                    {
                        webSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None).GetAwaiter().GetResult();
                    }
                }
                if (!receiveTask.Wait(TimeSpan.FromSeconds(5)))
                {
                    webSocket.Abort();
                }
            }
            catch (Exception ex)
            {
                logger.LogException(ex, "Error while closing the WebSocket.", LogEntryLevel.Warning);
                webSocket.Abort();
            }
            RaiseClosed();
        }

        private async Task ReceiveLoop()
        {
            var buffer = new byte[16 * 1024];
            using (var message = new MemoryStream())
            {
                while (webSocket.State == WebSocketState.Open)
                {
                    var result = await webSocket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        return;
                    }
                    message.Write(buffer, 0, result.Count);
                    if (result.EndOfMessage)
                    {
                        var data = message.ToArray();
                        message.SetLength(0);
                        if (result.MessageType == WebSocketMessageType.Text)
                        {
                            MessageReceived?.Invoke(this, Encoding.UTF8.GetString(data));
                        }
                        else
                        {
                            DataReceived?.Invoke(this, data);
                        }
                    }
                }
            }
        }

        private bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            remoteCertificate = new X509Certificate2(certificate);
            remoteTopCertificate = chain?.ChainElements.Count > 0 ? new X509Certificate2(chain.ChainElements[chain.ChainElements.Count - 1].Certificate) : null;
            var callback = ServicePointManager.ServerCertificateValidationCallback;
            return callback != null ? callback(sender, certificate, chain, sslPolicyErrors) : sslPolicyErrors == SslPolicyErrors.None;
        }

        private X509Certificate2 DownloadIssuer(X509Certificate2 certificate)
        {
            var uri = certificate.Extensions.OfType<X509AuthorityInformationAccessExtension>().SelectMany(extension => extension.EnumerateCAIssuersUris()).FirstOrDefault();
            if (uri == null)
            {
                return null;
            }
            using (var handler = new HttpClientHandler { ServerCertificateCustomValidationCallback = (message, serverCertificate, serverChain, errors) => serverCertificate.Equals(remoteCertificate) })
            using (var client = new HttpClient(handler))
            {
                try
                {
                    return X509CertificateLoader.LoadCertificate(client.GetByteArrayAsync(uri).GetAwaiter().GetResult());
                }
                catch (Exception ex)
                {
                    logger.LogException(ex, "The issuer certificate could not be fetched.", LogEntryLevel.Warning);
                    return null;
                }
            }
        }

        private void RaiseClosed()
        {
            if (Interlocked.Exchange(ref closedRaised, 1) == 0)
            {
                Closed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
