/*
 * Flags variant of SchemaEnum; the generator does not set its Required, because it lacks
 * ITypeWithRequired.
 */
using Garmedor.Libraries.Schema.Types.Interfaces;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaFlags : SchemaEnum
    {
        public bool Required { get; set; }
    }
}
