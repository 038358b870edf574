/*
 * Password field with warning rules. Required defaults to true, but the generator overwrites it
 * from the presence of SchemaRequiredAttribute, so generated passwords are optional unless marked.
 */
using Garmedor.Libraries.Schema.Types.Interfaces;
using Garmedor.Libraries.Schema.Types.Models;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaPassword : SchemaType, ITypeWithWarning, ITypeWithRequired, ITypeWithEnumDependency
    {
        public WarningOptions WarningOptions { get; set; }

        public bool Required { get; set; } = true;

        public string EnumDependency { get; set; }
        public string EnumDependencyValue { get; set; }
    }
}
