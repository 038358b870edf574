using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Garmedor.Logging;
using Garmedor.Serialization;
using Garmedor.Sis.Sics.Clients.ExchangeClients;
using Garmedor.Sis.Sics.Interfaces.Clients;
using Garmedor.Sis.Sics.Interfaces.Dispatcher;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;

namespace Garmedor.Sis.Sics.Clients.SimpleClients
{
    /// <summary>
    /// The client an application holds: opens a new exchange connection on each Open, fills every
    /// outgoing message with the session and the callback routing (virtual router, first routing
    /// key), and hands incoming messages to the actions registered for their Id, the others to
    /// OnMessage.
    /// </summary>
    public class SicsClient : SicsClientBase, ISicsClient
    {
        private static readonly string ProcessName = Process.GetCurrentProcess().ProcessName;
        private readonly Func<ExchangeClient> createExchangeClient;
        private readonly string virtualRouter;
        private readonly string[] routingKeys;
        private readonly ILogger logger;
        private readonly MessageDispatcher messageDispatcher = new MessageDispatcher();
        private ExchangeClient exchangeClient;
        private string certificateFolder;
        private Func<bool> shouldDownload;
        private HttpProxy.HttpClient httpProxyClient;

        /// <summary>
        /// Sets the default check of server certificates (a valid chain); an application that
        /// checks them itself sets its callback after this has run (CertifacteValidationService).
        /// </summary>
        static SicsClient()
        {
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
        }

        internal SicsClient(string endpoint, string virtualRouter, string[] routingKeys, ILogger logger, Func<ExchangeClient> createExchangeClient)
        {
            Endpoint = endpoint ?? throw new ArgumentNullException(nameof(endpoint));
            this.virtualRouter = virtualRouter;
            this.routingKeys = routingKeys ?? new string[0];
            this.logger = logger;
            this.createExchangeClient = createExchangeClient;
        }

        public event Action ConnectionOpened;
        public event Action ConnectionClosed;
        public event Action<ISicsMessage> OnMessage;

        public string Endpoint { get; }

        /// <summary>
        /// User name and password of the last password login (Sifs signs in with them).
        /// </summary>
        public string Username { get; private set; }

        [LogIgnore]
        public string Password { get; private set; }

        public bool IsConnected => exchangeClient?.IsConnected == true;

        public string SessionId => exchangeClient?.SessionID.ToString();

        /// <summary>
        /// Drops incoming messages that this client sent itself (same session and node name).
        /// </summary>
        public bool IgnoreOwnMessages { get; set; }

        public override string NodeName => ProcessName;

        public HttpProxy.HttpClient HttpProxyClient => httpProxyClient ?? (httpProxyClient = new HttpProxy.HttpClient(this));

        /// <summary>
        /// Closes a connection still open and opens a new one with these credentials.
        /// </summary>
        public OpenClientResult Open(ICredentials credentials, CancellationToken cancellationToken = default)
        {
            if (IsConnected)
            {
                exchangeClient.Close();
            }
            exchangeClient?.Dispose();
            var client = createExchangeClient();
            client.OnMessage += ExchangeClient_OnMessage;
            client.ConnectionClosed += () => ConnectionClosed?.Invoke();
            exchangeClient = client;
            OpenClientResult result;
            try
            {
                result = client.Open(credentials, cancellationToken);
            }
            catch
            {
                try { client.Close(); } catch (Exception ex) { logger.LogException(ex, "Error while closing the failed connection.", LogEntryLevel.Warning); }
                throw;
            }
            if (credentials is IUserCredentials userCredentials)
            {
                Username = userCredentials.Username;
                Password = userCredentials.Password;
            }
            if (shouldDownload?.Invoke() == true)
            {
                SaveCaCertificate((client as ExchangeRpcWsClient)?.WebSocketClient?.RemoteRootCertificate);
            }
            ConnectionOpened?.Invoke();
            return result;
        }

        public void Close()
        {
            exchangeClient?.Close();
        }

        /// <summary>
        /// Ends the session and the login token on the server.
        /// </summary>
        public void LogOut(string token)
        {
            var msg = CreateSicsMessage<MsgCommand_LogOut>();
            msg.Token = token;
            SendMessage(msg);
        }

        public ISicsMessage PublishAndAwaitAnswer(ISicsMessage request, int timeout = 10 * 1000, CancellationToken cancellationToken = default)
        {
            return SicsClientLogic.PublishAndAwaitAnswer(messageDispatcher, PublishAccepted, request, timeout, cancellationToken);
        }

        public void RegisterMessageAction(Guid id, Func<ISicsMessage, bool> command) => messageDispatcher.RegisterCommand(id, command);

        public void RegisterMessageAction(Guid id, Action<ISicsMessage> command, bool autoRemove = true) => messageDispatcher.RegisterCommand(id, command, autoRemove);

        public void RemoveMessageAction(Guid id) => messageDispatcher.RemoveCommand(id);

        public void SetCertificateFolder(string folder) => certificateFolder = folder;

        /// <summary>
        /// Asked after each successful Open: true stores the server's CA certificate at
        /// GetCurrentCertificatePath().
        /// </summary>
        public void SetShouldDownloadCallback(Func<bool> shouldDownload) => this.shouldDownload = shouldDownload;

        /// <summary>
        /// The CA certificate file for this endpoint in the certificate folder, named "server_port.crt" as the
        /// app's connection settings look for it; null without a folder.
        /// </summary>
        public string GetCurrentCertificatePath()
        {
            if (string.IsNullOrEmpty(certificateFolder))
            {
                return null;
            }
            var uri = new UriBuilder(Endpoint);
            return Path.Combine(certificateFolder, $"{uri.Host.Trim('[', ']').Replace(':', '-')}_{uri.Port}.crt");
        }

        public void DeleteCurrentCaCertificate()
        {
            var path = GetCurrentCertificatePath();
            if (path != null && File.Exists(path))
            {
                File.Delete(path);
            }
        }

        protected override void PrepareMessage(ISicsMessage message)
        {
            var client = exchangeClient;
            message.Source_Node_Name = NodeName;
            message.Callback_VirtualRouter = virtualRouter;
            message.Callback_Routing_Key = routingKeys.FirstOrDefault();
            if (client != null)
            {
                message.Session = client.SessionID;
                message.Callback_TargetType = client.CallbackTargetType;
                message.Callback_Parameters = new Parameters<string>();
                client.AddCustomCallbackTargetParameters(message.Callback_Parameters);
                message.Compressed = client.Compressed;
                message.Encrypted = client.Encrypted;
                if (client.Encrypted)
                {
                    message.KV = client.SessionKV;
                    message.IV = client.SessionIV;
                }
            }
        }

        protected override ISicsMessage SendMessage(ISicsMessage message)
        {
            var client = exchangeClient ?? throw new SicsClientException("Not currently connected.");
            return client.SendAndReceiveSicsMessage(message);
        }

        /// <summary>
        /// Publishes and throws when the acknowledgement reports an error (no answer will come).
        /// </summary>
        private ISicsMessage PublishAccepted(ISicsMessage message)
        {
            var ack = Publish(message);
            if (ack is MsgCommand_Ack msgAck && msgAck.ErrorCode != ErrorCode.Success)
            {
                messageDispatcher.RemoveCommand(message.Id);
                throw new SicsClientException(msgAck.ErrorCode, $"Message '{message.Id}' was refused: {msgAck.ErrorCode.GetDescription()} {string.Join(" ", msgAck.Result ?? new string[0])}");
            }
            return ack;
        }

        private void ExchangeClient_OnMessage(ISicsMessage message)
        {
            if (IgnoreOwnMessages && message.Session == exchangeClient?.SessionID && message.Source_Node_Name == NodeName)
            {
                return;
            }
            if (!messageDispatcher.TryDispatch(message))
            {
                OnMessage?.Invoke(message);
            }
        }

        private void SaveCaCertificate(X509Certificate2 certificate)
        {
            var path = GetCurrentCertificatePath();
            if (certificate != null && path != null)
            {
                Directory.CreateDirectory(certificateFolder);
                File.WriteAllBytes(path, certificate.Export(X509ContentType.Cert));
            }
        }
    }
}
