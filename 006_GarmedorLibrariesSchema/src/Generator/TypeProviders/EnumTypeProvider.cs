using System;
using System.Linq;
using System.Reflection;
using Garmedor.Libraries.Schema.Generator.TypeProviders.Interfaces;
using Garmedor.Libraries.Schema.Types;

namespace Garmedor.Libraries.Schema.Generator.TypeProviders
{
    /// <summary>
    /// Enums: their names and numeric values; a [Flags] enum becomes SchemaFlags.
    /// </summary>
    public class EnumTypeProvider : ISchemaTypeProvider
    {
        public bool TryGetType(SchemaTypeProviderContext context, out SchemaType schemaType)
        {
            schemaType = null;
            if (!context.Generator.TryGetType(context.MemberInfo, out Type type) || !type.IsEnum) return false;

            SchemaEnum schemaEnum = type.GetCustomAttribute<FlagsAttribute>() != null ? new SchemaFlags() : new SchemaEnum();
            schemaEnum.AllowedValues = Enum.GetNames(type).ToDictionary(n => n, n => Convert.ToInt64(Enum.Parse(type, n)));
            schemaType = schemaEnum;
            return true;
        }
    }
}
