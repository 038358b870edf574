using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Libraries.Schema.Generator.TypeProviders.Interfaces;
using Garmedor.Libraries.Schema.Types;

namespace Garmedor.Libraries.Schema.Generator.TypeProviders
{
    /// <summary>
    /// Arrays and IEnumerable&lt;T&gt; (except string) whose element type the generator can describe.
    /// </summary>
    public class ListTypeProvider : ISchemaTypeProvider
    {
        public bool TryGetType(SchemaTypeProviderContext context, out SchemaType schemaType)
        {
            schemaType = null;
            if (!context.Generator.TryGetType(context.MemberInfo, out Type type) || type == typeof(string)) return false;

            Type elementType = type.IsArray ? type.GetElementType() : new[] { type }.Concat(type.GetInterfaces())
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                ?.GetGenericArguments()[0];
            if (elementType == null || !context.Generator.TryGetSchemaType(elementType, out SchemaType elementSchemaType)) return false;

            schemaType = new SchemaList { ElementType = elementSchemaType, ElementName = elementType.Name };
            return true;
        }
    }
}
