using Garmedor.Sis.Sics.Interfaces.ServicePorts;

namespace Garmedor.Sis.Sics.Clients
{
    /// <summary>
    /// Why opening a connection failed; the refusal code and info are set only when the server
    /// refused (ConnectionErrorCode.ConnectionRefused).
    /// </summary>
    public class ConnectionFailedInfo
    {
        public ConnectionErrorCode ConnectionErrorCode { get; }
        public ConnectionRefusedErrorCode ConnectionRefusedErrorCode { get; }

        /// <summary>
        /// The server's Info text, e.g. the AuthenticationResult name for NotAuthenticated.
        /// </summary>
        public string RefusedInfo { get; }

        public ConnectionFailedInfo(ConnectionErrorCode connectionErrorCode, ConnectionRefusedErrorCode connectionRefusedErrorCode, string refusedInfo)
        {
            ConnectionErrorCode = connectionErrorCode;
            ConnectionRefusedErrorCode = connectionRefusedErrorCode;
            RefusedInfo = refusedInfo;
        }

        public override string ToString() => $"{ConnectionErrorCode} {ConnectionRefusedErrorCode} {RefusedInfo}";
    }
}
