using System.Threading;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Serialization;
using Garmedor.Sis.Sics.Interfaces.TcpService;
using Garmedor.Sis.Sics.Interfaces.TransferProtocol;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients
{
    /// <summary>
    /// TCP client with no persistent connection: every send opens a new AsynchronousClient to the
    /// server.
    /// </summary>
    internal class ExchangeTcpClient : ExchangeClient
    {
        internal override string CallbackTargetType
        {
            get
            {
                return "Queue";
            }
        }

        internal ExchangeTcpClient(string endpoint, bool encrypted, bool compressed) : base(endpoint, encrypted, compressed)
        {
        }

        #region Operation

        /// <summary>
        /// Sends the message in a tunnel and takes the remote node's id and name from the reply.
        /// </summary>
        public override ISicsMessage GetEncryptedSession(ISicsMessage msg)
        {
            var tunnel = new SicsTunnelProtocol(msg);
            tunnel.SetTransfer(msg, msg.Compressed);

            var serilizetTunnel = SicsMessageSerializers.SerializeObject(tunnel);
            var asyncClient = new AsynchronousClient(this.ServerName, this.ServerPort);
            var unpackTunnel = asyncClient.Send(serilizetTunnel);

            var tunnelReceive = SicsMessageSerializers.DeserializeObjectAsType<SicsTunnelProtocol>(unpackTunnel);
            var encryptedMessage = tunnelReceive.GetTransfer(tunnelReceive.Compressed);

            Remote_Node_Id = encryptedMessage.Source_Node_Id;
            Remote_Node_Name = encryptedMessage.Source_Node_Name;

            return encryptedMessage;
        }

        protected override void SendBytes(byte[] bytes)
        {
            new AsynchronousClient(this.ServerName, this.ServerPort).Send(bytes);
        }

        protected override byte[] SendAndReceiveBytes(byte[] bytes)
        {
            return new AsynchronousClient(this.ServerName, this.ServerPort).Send(bytes);
        }
        #endregion

        /// <summary>
        /// No handshake here; opening only raises the opened notification.
        /// </summary>
        protected override OpenClientResult OpenClient(ICredentials credentials, CancellationToken cancellationToken = default(CancellationToken))
        {
            OnConnectionOpened();
            return new OpenClientResult();
        }
    }
}
