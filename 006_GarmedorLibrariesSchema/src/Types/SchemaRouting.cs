/*
 * Routing field whose default is a RoutingNode; the generator sets only Required from attributes.
 */
using Garmedor.Libraries.Schema.Types.Interfaces;
using Garmedor.Libraries.Schema.Types.Models;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaRouting : SchemaType, ITypeWithRequired
    {
        public RoutingNode Default { get; set; }

        public bool Required { get; set; }

        public bool IsTargetRoutingKey { get; set; }
    }
}
