using System;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.TcpService;
using Garmedor.Sis.Sics.Interfaces.Messages;
using Garmedor.Sis.Sics.Interfaces.Serialization;
using Garmedor.Sis.Sics.Interfaces.TransferProtocol;
using Garmedor.Serialization;
using System.Threading;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients
{
    /// <summary>
    /// Exchange connector that sends over TCP, opening a new client per call, and hosts a callback
    /// listener for messages pushed back by the server.
    /// </summary>
    internal class ExchangeRpcTcpClient : ExchangeClient
    {
        private readonly ILogger logger;
        private readonly string customCallbackTargetType;

        /// <summary>
        /// A fresh random key is created per instance and handed to the server as a callback
        /// parameter. Incoming callbacks must present it as their password.
        /// </summary>
        private string callback_AuthorisationKey;

        internal override string CallbackTargetType => customCallbackTargetType;

        public AsynchronousSocketListener CallbackServer { get; set; }

        internal ExchangeRpcTcpClient(string endpoint, bool encrypted, bool compressed, ILogger logger, string callbackTargetType = "RpcTcpCallbackConnector")
            : base(endpoint, encrypted, compressed)
        {
            this.logger = logger;
            // An explicit null falls back to the default target type as well, not just an omitted
            // argument.
            this.customCallbackTargetType = callbackTargetType ?? "RpcTcpCallbackConnector";
            callback_AuthorisationKey = Guid.NewGuid().ToString();
        }

        public override ISicsMessage GetEncryptedSession(ISicsMessage msg)
        {
            SicsTunnelProtocol encryptedMessage = new SicsTunnelProtocol(msg);
            encryptedMessage.SetTransfer(msg, msg.Compressed);
            SicsTunnelProtocol response = SicsMessageSerializers.DeserializeObjectAsType<SicsTunnelProtocol>(
                GetTcpClient().Send(SicsMessageSerializers.SerializeObject(encryptedMessage)));
            if (response == null)
                return null;
            ISicsMessage responseMessage = response.GetTransfer(response.Compressed);
            RaiseOnMessage(responseMessage);
            this.Remote_Node_Id = responseMessage.Source_Node_Id;
            this.Remote_Node_Name = responseMessage.Source_Node_Name;
            return responseMessage;
        }

        internal override void AddCustomCallbackTargetParameters(Parameters<string> parameters)
        {
            // Only the machine name is sent as the callback endpoint. The server must reach this
            // host on the listener port set up in OpenClient.
            parameters.Add("CallbackEndpoint", Environment.MachineName);
            parameters.Add("CallbackAuthorisationKey", callback_AuthorisationKey);
        }

        protected override void SendBytes(byte[] bytes)
        {
            GetTcpClient().Send(bytes);
        }

        protected override byte[] SendAndReceiveBytes(byte[] bytes)
        {
            return GetTcpClient().Send(bytes);
        }

        protected override OpenClientResult OpenClient(ICredentials credentials, CancellationToken cancellationToken = default)
        {
            // TCP RPC client
            UriBuilder uri = new UriBuilder(Endpoint);
            // The listener uses the same port number as the server endpoint, taken from the
            // Endpoint URI.
            CallbackServer = new AsynchronousSocketListener(uri.Port);
            CallbackServer.OnProcessCommand = this.Callback;
            OnConnectionOpened();
            return new OpenClientResult();
        }

        protected override void CloseClient()
        {
            // Assumes OpenClient ran first, because CallbackServer is null before that and after a
            // previous close.
            CallbackServer.Stop();
            CallbackServer = null;
            OnConnectionClosed();
        }

        private AsynchronousClient GetTcpClient()
        {
            return new AsynchronousClient(ServerName, ServerPort);
        }

        /// <summary>
        /// Handles one callback from the listener. It always answers with a wrapped
        /// acknowledgement, including failures, and never throws back to the listener.
        /// </summary>
        private SicsTunnelProtocol Callback(SicsTunnelProtocol message)
        {
            try
            {
                ISicsMessage domainMessage = TransformInput(message);
                // A null result from unwrapping is reported as a bad domain request rather than as
                // an exception.
                if (domainMessage == null)
                {
                    var badDomainRequest = new MsgCommand_Ack()
                    {
                        ErrorCode = ErrorCode.BadRequest,
                        Result = new[] { ErrorCode.BadRequest.GetDescription() }
                    };
                    return TransformOutput(badDomainRequest);
                }
                // The key check is skipped when the key is empty, but the constructor always sets
                // one. The password is cleared once it matches, so it does not reach message
                // handlers.
                if (!string.IsNullOrEmpty(callback_AuthorisationKey))
                {
                    // check authorisation

                    if (!callback_AuthorisationKey.Equals(domainMessage.Password))
                    {
                        var badCredentials = new MsgCommand_Ack()
                        {
                            ErrorCode = ErrorCode.SicsInvalidCallbackAuthorisationKey,
                            Result = new[] { ErrorCode.SicsInvalidCallbackAuthorisationKey.GetDescription() }
                        };
                        return TransformOutput(badCredentials);
                    }
                    domainMessage.Password = string.Empty;
                }

                // Exact type comparison is used, so subclasses of Publish or Ack are treated as
                // unknown message types.
                if (domainMessage.GetType() == typeof(MsgCommand_Publish))
                {
                    MsgCommand_Publish parsedDomainMessage = (MsgCommand_Publish)domainMessage;
                    RaiseOnMessage(parsedDomainMessage);
                    // A publish is acknowledged with a reply built from the received message. Only
                    // an Ack replies with a bare Ok.
                    MsgCommand_Ack ackDomainMessage = new MsgCommand_Ack(parsedDomainMessage)
                    {
                        ErrorCode = ErrorCode.Success,
                    };
                    return TransformOutput(ackDomainMessage);
                }
                else if (domainMessage.GetType() == typeof(MsgCommand_Ack))
                {
                    MsgCommand_Ack parsedDomainMessage = (MsgCommand_Ack)domainMessage;
                    RaiseOnMessage(parsedDomainMessage);
                    return TransformOutput(new MsgCommand_Ack()
                    {
                        ErrorCode = ErrorCode.Success,
                    });
                }
                else
                {
                    var unknownNessage = new MsgCommand_Ack()
                    {
                        ErrorCode = ErrorCode.CommandNotFound,
                        Result = new[] { ErrorCode.CommandNotFound.GetDescription() }
                    };
                    return TransformOutput(unknownNessage);
                }
            }
            catch (Exception e)
            {
                // Any failure, including decryption or handler exceptions raised by
                // RaiseOnMessage, becomes BadRequest carrying the exception text.
                var errorMessage = new MsgCommand_Ack()
                {
                    ErrorCode = ErrorCode.BadRequest,
                    Result = new[] { ErrorCode.BadRequest.GetDescription(), "bad request!", e.Message },

                };
                return TransformOutput(errorMessage);
            }
        }

        private ISicsMessage TransformInput(SicsTunnelProtocol message)
        {
            // Decryption uses the current session key and IV, so encrypted callbacks only unwrap
            // after a session has been established.
            if (message.Encrypted)
            {
                return message.GetTransfer(message.Compressed, this.SessionKV, this.SessionIV);
            }
            else
            {
                return message.GetTransfer(message.Compressed);
            }
        }

        private SicsTunnelProtocol TransformOutput(ISicsMessage message)
        {
            SicsTunnelProtocol wrapper = new SicsTunnelProtocol(message);
            // The reply is encrypted and compressed according to the flags on the outgoing message
            // itself, not the ones on the incoming request.
            if (message.Encrypted)
            {
                wrapper.SetTransfer(message, message.Compressed, this.SessionKV, this.SessionIV);
                return wrapper;
            }
            else
            {
                wrapper.SetTransfer(message, message.Compressed);
                return wrapper;
            }
        }
    }
}
