using System.Reflection;

namespace Garmedor.Libraries.Schema.Generator
{
    /// <summary>
    /// What a type provider is asked about: the member (a property or a type) and the generator, for nested types.
    /// </summary>
    public class SchemaTypeProviderContext
    {
        public SchemaTypeProviderContext(MemberInfo memberInfo, SchemaGenerator generator)
        {
            MemberInfo = memberInfo;
            Generator = generator;
        }

        public MemberInfo MemberInfo { get; }

        public SchemaGenerator Generator { get; }
    }
}
