/*
 * Holds a virtual router and routing key pair, used as SchemaRouting's default.
 */
namespace Garmedor.Libraries.Schema.Types.Models
{
    public class RoutingNode
    {
        public string VirtualRouter { get; set; }

        public string RoutingKey { get; set; }
    }
}
