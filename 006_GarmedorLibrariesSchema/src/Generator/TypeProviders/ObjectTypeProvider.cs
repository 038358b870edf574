using System;
using System.Linq;
using Garmedor.Libraries.Schema.Generator.TypeProviders.Interfaces;
using Garmedor.Libraries.Schema.Types;

namespace Garmedor.Libraries.Schema.Generator.TypeProviders
{
    /// <summary>
    /// Classes: an object of the properties the generator can describe and of the class's actions.
    /// </summary>
    public class ObjectTypeProvider : ISchemaTypeProvider
    {
        public bool TryGetType(SchemaTypeProviderContext context, out SchemaType schemaType)
        {
            schemaType = null;
            if (!context.Generator.TryGetType(context.MemberInfo, out Type type) || !type.IsClass || type == typeof(string)) return false;

            schemaType = new SchemaObject
            {
                Properties = context.Generator.GetProperties(type).ToList(),
                Actions = context.Generator.GetActions(type).ToList()
            };
            return true;
        }
    }
}
