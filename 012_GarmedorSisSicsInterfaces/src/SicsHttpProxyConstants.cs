/*
 * Header names that carry the routing key, virtual router and session id.
 */
namespace Garmedor.Sis.Sics.Interfaces
{
    public static class SicsHttpProxyConstants
    {
        public const string RoutingKeyHeader = "SICS-ROUTINGKEY";

        public const string VirtualRouterHeader = "SICS-VIRTUALROUTER";

        public const string SessionIdHeader = "SICS-SESSIONID";
    }
}
