/*
 * Pairs a property name with its schema type; a Schema's root is one.
 */
using Garmedor.Libraries.Schema.Types;

namespace Garmedor.Libraries.Schema
{
    public class SchemaProperty
    {
        public string Name { get; set; }

        public SchemaType Type { get; set; }
    }
}
