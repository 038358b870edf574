using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Sockets;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Clients.ExchangeClients.Ws;
using Garmedor.Sis.Sics.Interfaces.Dispatcher;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Serialization;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using Garmedor.Sis.Sics.Interfaces.ServicePorts.Ws;
using Garmedor.Sis.Sics.Interfaces.TransferProtocol;
using Garmedor.Utility.Extensions.Exception;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients
{
    /// <summary>
    /// WebSocket client that opens a session through a header handshake, then exchanges tunnelled
    /// messages; acknowledgements are matched to requests by message id.
    /// </summary>
    internal class ExchangeRpcWsClient : ExchangeClient, IWsClient
    {
        private readonly ILogger logger;
        private readonly MessageDispatcher resultMessageDispatcher = new MessageDispatcher();
        private readonly string customCallbackTargetType;
        private IClientProtocolVersion clientProtocolVersion;
        private EventBasedClientWebSocket webSocketClient;

        private readonly ManualResetEvent webSocketFinished = new ManualResetEvent(false);
        private readonly ManualResetEvent connectionFinished = new ManualResetEvent(false);

        private State state;
        private ConnectionErrorCode errorCode;
        private ConnectionRefusedErrorCode refusedErrorCode;
        private string refusedInfo;
        private OpenClientResult result;
        /// <summary>
        /// Pending one-shot handler for the next incoming header; InvokeAwait clears it before
        /// running it, so each registered handler sees at most one header.
        /// </summary>
        private Action<string> await;
        private readonly object sendLock = new object();

        private CancellationTokenSource connectionHeartbeatCancellation;
        private Task connectionHeartbeatTask;

        internal ExchangeRpcWsClient(string endpoint, bool encrypted, bool compressed, ILogger logger, string callbackTargetType = null)
            : base(endpoint, encrypted, compressed)
        {
            this.logger = logger;
            customCallbackTargetType = callbackTargetType ?? "RpcWsCallbackConnector";
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                connectionFinished.Dispose();
                StopConnectionHeartbeatTask();
                if (connectionHeartbeatCancellation != null)
                {
                    connectionHeartbeatCancellation.Dispose();
                    connectionHeartbeatCancellation = null;
                }
            }
        }

        internal EventBasedClientWebSocket WebSocketClient => webSocketClient;

        #region Operation

        public override ISicsMessage GetEncryptedSession(ISicsMessage msg)
        {
            return null;
        }

        internal override string CallbackTargetType
        {
            get
            {
                return customCallbackTargetType;
            }
        }

        protected override void SendBytes(byte[] bytes)
        {
            webSocketClient.Send(bytes, 0, bytes.Length);
        }

        protected override byte[] SendAndReceiveBytes(byte[] bytes)
        {
            return new byte[] { };
        }

        /// <summary>
        /// Calls are serialized by sendLock, so only one request waits for its acknowledgement at a
        /// time; a 20 s wait without an ack throws TimeoutException.
        /// </summary>
        public override ISicsMessage SendAndReceiveSicsMessage(ISicsMessage msg)
        {
            lock (sendLock)
            {
                if (!IsConnected)
                {
                    throw new SicsClientException("Not currently connected.");
                }

                var wait = new ManualResetEventSlim();

                ISicsMessage feedback = null;

                try
                {
                    var byteData = SicsMessageSerializers.SerializeObject(HandleInput(msg), false);

                    // The handler is registered before the bytes go out so an ack that arrives
                    // quickly is not missed; only MsgCommand_Ack completes the wait, other
                    // messages with the same id are declined.
                    resultMessageDispatcher.RegisterCommand(msg.Id, mm =>
                    {
                        if (mm is Interfaces.Messages.MsgCommand_Ack)
                        {
                            feedback = mm;
                            wait.Set();
                            return true;
                        }
                        return false;
                    });

                    SendBytes(byteData);
                }
                catch (Exception ex)
                {
                    throw new SicsClientException("Error occurred while trying to send message.", ex);
                }

                // 20 s is 20000 ms, the figure reported in the timeout message.
                var timeout = TimeSpan.FromSeconds(20);

                if (wait.Wait(timeout))
                {
                    return feedback;
                }
                else
                {
                    throw new TimeoutException(string.Format("Timeout ({0}ms) occurred in {1}.", timeout.TotalMilliseconds, nameof(SendAndReceiveSicsMessage)));
                }
            }
        }
        #endregion

        private enum State
        {
            Ready,
            Connecting,
            ConnectionOpened,
            ConnectionFailed,
            ConnectionCanceled
        }

        /// <summary>
        /// Opens the socket and runs the handshake; returns the result only when the state reaches
        /// ConnectionOpened, otherwise cancels the linked token and throws with the recorded error
        /// and refusal details.
        /// </summary>
        protected override OpenClientResult OpenClient(ICredentials credentials, CancellationToken cancellationToken = default(CancellationToken))
        {
            logger.LogDebug("Opening client");

            clientProtocolVersion = GetProtocolVersion(credentials);
            logger.LogDebug($"Using protocol version '{clientProtocolVersion.Version}'");

            using (var connectionTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                state = State.Connecting;
                // A second open must not see the signals of the first one.
                webSocketFinished.Reset();
                connectionFinished.Reset();
                logger.LogDebug("Waiting for Connection Ready");
                // The handler for the first header must be in place before the socket opens,
                // otherwise a ConnectionReady header sent right after connect would have no
                // receiver.
                Await(h => OnInitialHeader(h, credentials, connectionTokenSource.Token), connectionTokenSource.Token);


                webSocketClient = GetNewClient();
                webSocketClient.Open(connectionTokenSource.Token);


                var wsTimeout = TimeSpan.FromSeconds(20);
                var connectionTimeout = TimeSpan.FromSeconds(30);

                // Two stages: up to 20 s for the first header or a socket error, then up to 30 s
                // for the handshake to end in opened or failed.
                if (webSocketFinished.WaitOne(wsTimeout, true))
                {
                    // State is checked again after the wait because connectionFinished is also set
                    // by failure paths.
                    if (state != State.ConnectionFailed && connectionFinished.WaitOne(connectionTimeout, true) && state == State.ConnectionOpened)
                    {
                        logger.LogDebug("Connection successful");
                        OnConnectionOpened();

                        // start heartbeat timer
                        StartConnectionHeartbeatTask();
                        return result;
                    }

                    // State is still Connecting only when neither success nor failure was recorded
                    // in time, so this is the handshake timeout; an earlier failure keeps its own
                    // error code.
                    if (state == State.Connecting)
                    {
                        logger.LogError("Handshake timed out");
                        state = State.ConnectionFailed;
                        errorCode = ConnectionErrorCode.Timeout;
                    }
                }
                else if (state == State.Connecting)
                {
                    logger.LogError("WebSocket Connection timed out");
                    state = State.ConnectionFailed;
                    errorCode = ConnectionErrorCode.EndpointNotAvailable;
                }

                // Cancelling stops the pending handshake task and any socket work still using the
                // token.
                connectionTokenSource.Cancel();
                throw new SicsConnectionFailedException(new ConnectionFailedInfo(errorCode, refusedErrorCode, refusedInfo), "Wss connection failed to open.");
            }
        }

        /// <summary>
        /// Every credential type maps to protocol version 1 with its own authentication protocol;
        /// any other type throws ArgumentException.
        /// </summary>
        private IClientProtocolVersion GetProtocolVersion(ICredentials credentials)
        {
            switch (credentials)
            {
                case Credentials.SicsCredentials _:
                    return new ClientProtocolVersion1(new Ws.AuthenticationProtocols.Sics());

                case Credentials.SicsRefCredentials _:
                    return new ClientProtocolVersion1(new Ws.AuthenticationProtocols.SicsRef());

                case Credentials.SicsCredentials2 _:
                    return new ClientProtocolVersion1(new Ws.AuthenticationProtocols.Sics2());

                case Credentials.SicsTokenCredentials _:
                    return new ClientProtocolVersion1(new Ws.AuthenticationProtocols.SicsToken());

                case Credentials.SessionCredentials _:
                    return new ClientProtocolVersion1(new Ws.AuthenticationProtocols.Session());

                case Credentials.AcmpCredentials _:
                    return new ClientProtocolVersion1(new Ws.AuthenticationProtocols.Acmp.Acmp1());

                case Credentials.AcmpCredentials2 _:
                    return new ClientProtocolVersion1(new Ws.AuthenticationProtocols.Acmp.Acmp2());

                case Credentials.AcmpTokenCredentials _:
                    return new ClientProtocolVersion1(new Ws.AuthenticationProtocols.Acmp.AcmpToken());

                case Credentials.AcmpDomainCredentials _:
                    return new ClientProtocolVersion1(new Ws.AuthenticationProtocols.Acmp.AcmpDomain());

                case Credentials.AcmpDomainTokenCredentials _:
                    return new ClientProtocolVersion1(new Ws.AuthenticationProtocols.Acmp.AcmpDomainToken());

                default:
                    throw new ArgumentException("credentials");
            }
        }

        private void StartConnectionHeartbeatTask()
        {
            connectionHeartbeatCancellation = new CancellationTokenSource();
            connectionHeartbeatTask = Task.Run(() => ConnectionHeartbeatTask(connectionHeartbeatCancellation.Token));
        }

        private void StopConnectionHeartbeatTask()
        {
            // Only signals cancellation; the source is disposed in Dispose.
            connectionHeartbeatCancellation?.Cancel();
        }


        private void ConnectionHeartbeatTask(CancellationToken token)
        {
            // Heartbeat every 30 s (30000 ms); WaitOne returns true as soon as cancellation is
            // signalled, which ends the loop.
            var timeout = 30 * 1000;

            while (!token.WaitHandle.WaitOne(timeout) && !token.IsCancellationRequested)
            {
                // sending empty array to validate connection
                webSocketClient.Send(new byte[] { }, 0, 0);
            }
        }

        protected override void CloseClient()
        {
            // A close during connecting is recorded as Canceled and wakes OpenClient, so it
            // reports the cancel at once instead of a timeout.
            if (state == State.Connecting)
            {
                this.logger.LogDebug("Connection canceled");

                SetConnectionFailed(ConnectionErrorCode.Canceled);
                state = State.ConnectionCanceled;
                webSocketFinished.Set();
            }

            StopConnectionHeartbeatTask();
            webSocketClient.Close();
        }

        /// <summary>
        /// Returns the first IPv6 unicast address on any interface whose scope id matches, with
        /// port 0 so the system picks one; null when none matches.
        /// </summary>
        private static IPEndPoint GetLocalEndpoint(long scopeId)
        {
            var nics = NetworkInterface.GetAllNetworkInterfaces();

            foreach (var nic in nics)
            {
                var addresses = nic.GetIPProperties().UnicastAddresses;

                foreach (var address in addresses)
                {
                    if (address.Address.AddressFamily == AddressFamily.InterNetworkV6 && address.Address.ScopeId == scopeId)
                    {
                        return new IPEndPoint(address.Address, 0);
                    }
                }
            }

            return null;
        }

        private EventBasedClientWebSocket GetNewClient()
        {
            var client = new EventBasedClientWebSocket(Endpoint, logger);
            client.Error += WebSocketClient_Error;
            client.MessageReceived += WebSocketClient_MessageReceived;
            client.DataReceived += WebSocketClient_DataReceived;
            client.Closed += WebSocketClient_ConnectionClosed;

            return client;
        }

        private void WebSocketClient_Error(object sender, Exception e)
        {
            // Only the first failure is logged and classified; later errors keep the code already
            // recorded.
            if (state != State.ConnectionFailed)
            {
                logger.LogException(e, e.Message, LogEntryLevel.Fatal);

                // Classification goes from most specific to generic: TLS authentication, then
                // socket, then web errors, else Error.
                if (e.InnerExceptionContains<AuthenticationException>())
                {
                    SetConnectionFailed(ConnectionErrorCode.CertificateValidationFailed);
                }
                else if (e.InnerExceptionContains<SocketException>())
                {
                    SetConnectionFailed(ConnectionErrorCode.ConnectionRefused);
                }
                else if (e.InnerExceptionContains<WebException>())
                {
                    SetConnectionFailed(ConnectionErrorCode.EndpointNotAvailable);
                }
                else
                {
                    SetConnectionFailed(ConnectionErrorCode.Error);
                }
                // Wakes OpenClient's first wait so it does not run the full 20 s after a failure.
                webSocketFinished.Set();
            }
        }

        public void SendAndAwaitHeader(Header header, Func<IHeader, bool> handler, CancellationToken token)
        {
            // Registers the reply handler before sending, so a fast reply is not lost.
            Await(handler, token);

            var content = header.ToString(clientProtocolVersion.AuthenticationProtocolIsLegacy);
            Send(content);
        }

        /// <summary>
        /// Replaces any previous pending handler. The answer is handled on a pool thread; a false
        /// result from the handler, an exception or a cancel marks the connection as failed.
        /// </summary>
        private void Await(Func<IHeader, bool> handler, CancellationToken token)
        {
            var signal = new ManualResetEventSlim(false);
            string answerHeader = null;

            await = headerValue =>
            {
                answerHeader = headerValue;
                signal.Set();
            };

            Task.Run(() =>
            {
                try
                {
                    signal.Wait(token);

                    bool legacy;
                    if (!handler(ServicePortHelper.GetHeader(answerHeader, out legacy)))
                    {
                        logger.LogError("Handshake did not succeed");
                        SetConnectionError();
                    }
                }
                catch (OperationCanceledException)
                {
                    logger.LogWarning("Handshake canceled");
                    SetConnectionFailed(ConnectionErrorCode.Canceled);
                }
                catch (Exception ex)
                {
                    logger.LogException(ex, "Unhandled exception in handshake", LogEntryLevel.Fatal);
                    SetConnectionError();
                }
            });
        }

        private void Send(string message)
        {
            var buffer = Encoding.UTF8.GetBytes(message);
            webSocketClient.Send(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Text frames count only as handshake headers while connecting; otherwise they are
        /// ignored.
        /// </summary>
        private void WebSocketClient_MessageReceived(object sender, string e)
        {
            if (state == State.Connecting && await != null)
            {
                InvokeAwait(e);
                webSocketFinished.Set();
            }
        }

        /// <summary>
        /// Only a ConnectionReady header starts authentication; any other first header fails the
        /// handshake. The result is created here so SetConnectionOpened can fill it.
        /// </summary>
        private bool OnInitialHeader(IHeader header, ICredentials credentials, CancellationToken token)
        {
            if (header.TryGetValue("HeaderType", out string value) && value.StartsWith("ConnectionReady"))
            {
                logger.LogDebug("ConnectionReady header received..");
                result = new OpenClientResult();
                return clientProtocolVersion.HandleInitialHeader(new ConnectionContext(this, logger, token), credentials);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Binary frames go to the pending header handler if one exists; otherwise they are
        /// tunnelled messages handled off the socket thread.
        /// </summary>
        private void WebSocketClient_DataReceived(object sender, byte[] e)
        {
            if (await != null)
            {
                InvokeAwait(Encoding.UTF8.GetString(e));
                webSocketFinished.Set();
            }
            else
            {
                Task.Factory.StartNew(() => BytesReceived(e));
            }
        }

        /// <summary>
        /// Clears the field before invoking, since the handler may register the next one through
        /// SendAndAwaitHeader.
        /// </summary>
        private void InvokeAwait(string header)
        {
            var action = await;
            await = null;
            action(header);
        }

        private void BytesReceived(byte[] data)
        {
            SicsTunnelProtocol tunnel = null;

            try
            {
                tunnel = SicsMessageSerializers.DeserializeObjectAsType<SicsTunnelProtocol>(data);
            }
            catch (Exception)
            {
                // Logs both raw bytes and their UTF-8 text for diagnosis, then rethrows.
                logger.Log("Message could not be deserialized", LogEntryLevel.Fatal, LogEntryType.Object, data: new { bytes = data, str = Encoding.UTF8.GetString(data) });
                throw;
            }

            SicsTunnelProtocolReceived(tunnel);
        }

        private void WebSocketClient_ConnectionClosed(object sender, EventArgs e)
        {
            if (state == State.ConnectionOpened)
            {
                StopConnectionHeartbeatTask();
                OnConnectionClosed();
            }
            else if (state == State.Connecting && connectionFinished.WaitOne(1000) == false)
            {
                logger.LogError("WebSocket connection closed while connecting.");
                SetConnectionError();
            }
        }

        private void SicsTunnelProtocolReceived(SicsTunnelProtocol message)
        {
            var sicsMessage = TransformInput(message);

            // Messages that no pending request claims are raised as ordinary incoming messages.
            if (!resultMessageDispatcher.TryDispatch(sicsMessage))
            {
                RaiseOnMessage(sicsMessage);
            }
        }

        private ISicsMessage TransformInput(SicsTunnelProtocol message)
        {
            if (message.Encrypted)
            {
                return message.GetTransfer(message.Compressed, SessionKV, SessionIV);
            }
            else
            {
                return message.GetTransfer(message.Compressed);
            }
        }

        private void SetConnectionError()
        {
            SetConnectionFailed(ConnectionErrorCode.Error);
        }

        /// <summary>
        /// Has an effect only while Connecting, so the first outcome wins and later failures or a
        /// finished connection are not overwritten.
        /// </summary>
        private void SetConnectionFailed(ConnectionErrorCode errorCode)
        {
            if (state == State.Connecting)
            {
                state = State.ConnectionFailed;
                this.errorCode = errorCode;
                connectionFinished.Set();
            }
        }

        public void SetConnectionRefused(ConnectionRefusedErrorCode resultCode, string info)
        {
            logger.LogError("Connection refused");

            refusedErrorCode = resultCode;
            refusedInfo = info;
            SetConnectionFailed(ConnectionErrorCode.ConnectionRefused);
        }

        /// <summary>
        /// Stores session keys and node identity before setting the state and signalling, so
        /// OpenClient sees them once it wakes.
        /// </summary>
        public void SetConnectionOpened(Guid sessionId, Guid nodeId, Guid secretKey, Guid initializationVector, string nodeName, Dictionary<string, object> authenticationProtocolProperties = null)
        {
            SessionID = sessionId;
            Remote_Node_Id = nodeId;
            SessionKV = secretKey;
            SessionIV = initializationVector;
            Remote_Node_Name = nodeName;

            if (authenticationProtocolProperties != null)
            {
                result.AuthenticationProtocolProperties = authenticationProtocolProperties;
            }

            state = State.ConnectionOpened;
            connectionFinished.Set();
        }
    }
}
