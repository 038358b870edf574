using Garmedor.Libraries.Schema.Types;

namespace Garmedor.Libraries.Schema.Generator.TypeProviders.Interfaces
{
    /// <summary>
    /// Describes the members it knows as a schema type.
    /// </summary>
    public interface ISchemaTypeProvider
    {
        bool TryGetType(SchemaTypeProviderContext context, out SchemaType schemaType);
    }
}
