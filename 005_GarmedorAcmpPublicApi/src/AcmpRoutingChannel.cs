/*
 * Holds one routing channel, built once on first use, that names the ACMP server component.
 */
using Garmedor.Sis.Sics.Interfaces.Messages;

namespace Garmedor.Acmp.PublicApi
{
    public static class AcmpRoutingChannel
    {
        public static RoutingChannel Instance { get; } = new RoutingChannel("Garmedor.Components.ACMPServer");
    }
}
