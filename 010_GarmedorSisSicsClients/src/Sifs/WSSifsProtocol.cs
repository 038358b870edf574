/*
 * Provides the WebSocket transport for SIFS on top of WSProtocolBase. It builds the connection
 * header from a Sifs connection request plus the escaped credentials. It reads the session id and
 * node details from the server's connection ack. Every received binary message goes to the
 * DataReceived delegate that SifsClient sets. ISifsProtocol's Open, Close and both Send overloads
 * are implemented explicitly by calling the base class.
 */
using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces.Protocols;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using Garmedor.Sis.Sics.Interfaces.ServicePorts.Ws;
using System;

namespace Garmedor.Sis.Sics.Clients.Sifs
{
    public sealed class WSSifsProtocol : WSProtocolBase, ISifsProtocol
    {
        public Action<byte[]> DataReceived { get; set; }

        private string username;
        private string password;

        public WSSifsProtocol(string endpoint, string username, string password, ILogger logger)
            : base(endpoint, logger)
        {
            this.username = username ?? throw new ArgumentNullException("username");
            this.password = password ?? throw new ArgumentNullException("password");
        }

        protected override string GetConnectionHeader()
        {
            // Four fields are joined with '|': the composed request header, the escaped username,
            // the escaped password and the service name "Sifs".
            return string.Format(
                "{0}|{1}|{2}|{3}",
                WsServicePortHelper.ComposeWsConnectionRequestHeader(1, "Sifs", "sics").ToPipedString(),
                ServicePortHelper.EscapeString(username),
                ServicePortHelper.EscapeString(password),
                "Sifs");
        }

        protected override void ProcessConnectionAck(string connectionAck)
        {
            // Expects at least six fields, and field 1 must parse as a Guid, otherwise Guid.Parse
            // throws.
            var response = ServicePortHelper.SplitString(connectionAck);

            SessionId = Guid.Parse(response[1]);
            SicsNodeId = response[2];
            SicsNodeName = response[5];
        }

        protected override void OnDataReceived(byte[] data)
        {
            // When no delegate is set, as after SifsClient's CloseProtocol, received data is
            // dropped.
            DataReceived?.Invoke(data);
        }

        void ISifsProtocol.Send(byte[] data)
        {
            base.Send(data);
        }

        void ISifsProtocol.Send(byte[] data, int offset, int length)
        {
            base.Send(data, offset, length);
        }

        void ISifsProtocol.Open()
        {
            base.Open();
        }

        void ISifsProtocol.Close()
        {
            base.Close();
        }
    }
}
