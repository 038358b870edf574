/*
 * File field with a filter string whose default matches every file; the generator fills Required
 * and the enum dependency from attributes.
 */
using Garmedor.Libraries.Schema.Types.Interfaces;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaFile : SchemaType, ITypeWithRequired, ITypeWithEnumDependency
    {
        public bool Required { get; set; }

        public string Filter { get; set; } = "(*.*)|*.*";

        public string EnumDependency { get; set; }

        public string EnumDependencyValue { get; set; }
    }
}
