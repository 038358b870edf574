/*
 * Checks that a server response is a ConnectionAck; Session, Sics, Sics2, SicsRef and SicsToken
 * call it directly, and Acmp1 calls it after its salt step.
 */
using Garmedor.Sis.Sics.Interfaces.ServicePorts;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws.AuthenticationProtocols
{
    public static class ClientAuthenticationProtocolHelper
    {
        public static bool VerifyAck(ConnectionContext context, IHeader header)
        {
            if (ServicePortHelper.TryGetString(header, "HeaderType", out string headerType))
            {
                if (headerType == HeaderType.ConnectionAck.ToString())
                {
                    context.Logger.LogDebug("ConnectionAck received");
                    return true;
                }
                // A ConnectionRefused header is recorded on context.WsClient before false is
                // returned, so callers need not handle refusals themselves. Any other type is only
                // logged.
                if (headerType == HeaderType.ConnectionRefused.ToString())
                {
                    WsClientHelper.ParseConnectionRefused(header, context.Logger, out ConnectionRefusedErrorCode resultCode, out string info);
                    context.WsClient.SetConnectionRefused(resultCode, info);
                }
                else
                {
                    context.Logger.LogError($"Invalid header type '{headerType}'");
                }
            }
            else
            {
                context.Logger.LogError("Header type missing.");
            }

            return false;
        }
    }
}
