/*
 * Routing key field with a string default; Required comes from SchemaRequiredAttribute.
 */
using Garmedor.Libraries.Schema.Types.Interfaces;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaRoutingKey : SchemaType, ITypeWithRequired
    {
        public string Default { get; set; }
        public bool Required { get; set; }
    }
}
