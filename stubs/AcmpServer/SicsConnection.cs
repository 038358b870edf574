// Stands in for the router's side of one SICS WebSocket connection: handshake, then acknowledgements and ICQL answers.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Garmedor.Sis.Sics.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;
using Garmedor.Sis.Sics.Interfaces.Serialization;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using Garmedor.Sis.Sics.Interfaces.TransferProtocol;
using Garmedor.Sis.Sics.Interfaces.UserManagement;

namespace AcmpServer
{
    /// <summary>
    /// Handshake (headers as text frames): ConnectionReady, the client's request, for acmp2 a
    /// ConnectionSalt and the client's hash, then ConnectionAck or ConnectionRefused. Afterwards
    /// every binary frame is a SicsTunnelProtocol: each message is acknowledged by Id, an ICQL
    /// publish is answered with a publish of the same Id, a log-out ends session, token and connection.
    /// </summary>
    internal class SicsConnection
    {
        private static readonly TimeSpan HandshakeTimeout = TimeSpan.FromSeconds(30);
        private readonly Server server;
        private readonly WebSocket webSocket;
        private bool legacy;

        public SicsConnection(Server server, WebSocket webSocket)
        {
            this.server = server;
            this.webSocket = webSocket;
        }

        public async Task Run(CancellationToken token)
        {
            try
            {
                SicsSession session;
                using (var handshake = CancellationTokenSource.CreateLinkedTokenSource(token))
                {
                    handshake.CancelAfter(HandshakeTimeout);
                    await SendHeader(new Header { { "HeaderType", nameof(HeaderType.ConnectionReady) } });
                    session = await SignIn(await ReceiveHeader(handshake.Token), handshake.Token);
                }
                if (session != null)
                {
                    await ExchangeMessages(session, token);
                }
                if (webSocket.State == WebSocketState.Open || webSocket.State == WebSocketState.CloseReceived)
                {
                    await webSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                }
            }
            catch (Exception ex) when (ex is WebSocketException || ex is OperationCanceledException)
            {
                Console.WriteLine($"Connection ended: {ex.Message}");
            }
        }

        private async Task<SicsSession> SignIn(Header request, CancellationToken token)
        {
            request.TryGetValue("AuthenticationProtocol", out var protocol);
            request.TryGetValue("Username", out var username);
            switch (protocol)
            {
                case "acmp2":
                    {
                        var user = server.Users.Find(username);
                        if (user == null)
                        {
                            return await Refuse(AuthenticationResult.IncorrectCredentials, request);
                        }
                        await SendHeader(new Header
                        {
                            { "HeaderType", nameof(HeaderType.ConnectionSalt) },
                            { "Salt", user.Salt },
                            { "IterationCount", user.IterationCount.ToString() },
                            { "PasswordVersion", "4" }
                        });
                        var hash = await ReceiveHeader(token);
                        hash.TryGetValue("Hash", out var hashValue);
                        return user.HasPasswordHash(hashValue) ? await Acknowledge(user, hash) : await Refuse(AuthenticationResult.IncorrectCredentials, request);
                    }
                case "acmpDomain":
                    {
                        request.TryGetValue("Domain", out var domain);
                        request.TryGetValue("Password", out var password);
                        if (!server.Users.DomainExists(domain))
                        {
                            return await Refuse(AuthenticationResult.DomainDoesNotExist, request);
                        }
                        var user = server.Users.Find(username, domain);
                        return user != null && password != null && user.HasPasswordHash(Hashing.Hash(password, user.Salt, user.IterationCount))
                            ? await Acknowledge(user, request) : await Refuse(AuthenticationResult.IncorrectCredentials, request);
                    }
                case "acmpToken":
                    {
                        request.TryGetValue("Token", out var loginToken);
                        var user = server.Users.Find(username);
                        return user != null && server.Users.IsTokenOf(loginToken, user) ? await Acknowledge(server.Users.CreateSession(user)) : await Refuse(AuthenticationResult.IncorrectCredentials, request);
                    }
                case "session":
                    {
                        request.TryGetValue("Session", out var sessionId);
                        var session = Guid.TryParse(sessionId, out var id) ? server.Users.FindSession(id) : null;
                        return session != null ? await Acknowledge(session) : await Refuse(AuthenticationResult.IncorrectCredentials, request);
                    }
                default:
                    await SendHeader(new Header
                    {
                        { "HeaderType", nameof(HeaderType.ConnectionRefused) },
                        { "ErrorCode", nameof(ConnectionRefusedErrorCode.InvalidHeaderPart) },
                        { "Info", $"Authentication protocol '{protocol}' is not supported." }
                    });
                    return null;
            }
        }

        /// <summary>
        /// A new session for a password login; a token when the client asked for one (the
        /// ConnectionAck carries the Token field for these protocols in any case).
        /// </summary>
        private Task<SicsSession> Acknowledge(User user, Header request)
        {
            request.TryGetValue("CreateToken", out var createToken);
            return Acknowledge(server.Users.CreateSession(user), createToken == bool.TrueString ? server.Users.CreateToken(user) : string.Empty);
        }

        private async Task<SicsSession> Acknowledge(SicsSession session, string loginToken = null)
        {
            var header = new Header
            {
                { "HeaderType", nameof(HeaderType.ConnectionAck) },
                { "Session", session.Id.ToString() },
                { "NodeId", server.NodeId.ToString() },
                { "SecretKey", Convert.ToBase64String(session.SecretKey.ToByteArray()) },
                { "InitializationVector", Convert.ToBase64String(session.InitializationVector.ToByteArray()) },
                { "NodeName", server.NodeName },
                { "SicsVersion", server.SicsVersion }
            };
            if (loginToken != null)
            {
                header.Add("Token", loginToken);
            }
            await SendHeader(header);
            Console.WriteLine($"Signed in: {session.Username} (session {session.Id})");
            return session;
        }

        private async Task<SicsSession> Refuse(AuthenticationResult result, Header request)
        {
            request.TryGetValue("Username", out var username);
            Console.WriteLine($"Refused: {username} ({result})");
            await SendHeader(new Header
            {
                { "HeaderType", nameof(HeaderType.ConnectionRefused) },
                { "ErrorCode", nameof(ConnectionRefusedErrorCode.NotAuthenticated) },
                { "Info", result.ToString() }
            });
            return null;
        }

        private async Task ExchangeMessages(SicsSession session, CancellationToken token)
        {
            byte[] data;
            while ((data = await Receive(token)) != null)
            {
                // An empty frame is the client's heartbeat.
                if (data.Length == 0)
                {
                    continue;
                }
                try
                {
                    var tunnel = data.DeserializeObjectAsType<SicsTunnelProtocol>();
                    var message = tunnel.Encrypted ? tunnel.GetTransfer(tunnel.Compressed, session.SecretKey, session.InitializationVector) : tunnel.GetTransfer(tunnel.Compressed);
                    await Send(new MsgCommand_Ack(message) { ErrorCode = ErrorCode.Success }, message, session);
                    if (message is MsgCommand_LogOut logOut)
                    {
                        server.Users.LogOut(session, logOut.Token);
                        Console.WriteLine($"Logged out: {session.Username}");
                        return;
                    }
                    else if (message is MsgCommand_Publish publish && publish.Tag?.ToUpper().Contains("ICQL") == true)
                    {
                        await Send(MsgCommand_Publish.CreateAnswer(publish, server.Icql.Answer(publish.BodyToString(), session)), message, session);
                    }
                }
                catch (Exception ex) when (!(ex is WebSocketException))
                {
                    Console.WriteLine($"Message not handled: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Sends a message with the compression and encryption of the request it answers.
        /// </summary>
        private Task Send(ISicsMessage message, ISicsMessage request, SicsSession session)
        {
            message.Compressed = request.Compressed;
            message.Encrypted = request.Encrypted;
            var tunnel = new SicsTunnelProtocol(message);
            tunnel.SetTransfer(message, message.Compressed, message.Encrypted ? session.SecretKey : Guid.Empty, session.InitializationVector);
            var data = tunnel.SerializeObject();
            return webSocket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Binary, true, CancellationToken.None);
        }

        private Task SendHeader(Header header)
        {
            var data = Encoding.UTF8.GetBytes(header.ToString(legacy));
            return webSocket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Text, true, CancellationToken.None);
        }

        /// <summary>
        /// The next header (text or binary frame); the first one decides whether answers use the
        /// legacy form.
        /// </summary>
        private async Task<Header> ReceiveHeader(CancellationToken token)
        {
            var data = await Receive(token) ?? throw new WebSocketException("Closed during the handshake.");
            return (Header)ServicePortHelper.GetHeader(Encoding.UTF8.GetString(data), out legacy);
        }

        /// <summary>
        /// One whole message; null when the client closes.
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
