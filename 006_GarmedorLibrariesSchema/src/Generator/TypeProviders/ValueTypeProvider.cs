using System;
using System.Linq;
using Garmedor.Libraries.Schema.Generator.TypeProviders.Interfaces;
using Garmedor.Libraries.Schema.Types;

namespace Garmedor.Libraries.Schema.Generator.TypeProviders
{
    /// <summary>
    /// Strings, booleans, whole and real numbers (bounded by the range of their CLR type), dates and time spans;
    /// a nullable value type is described by its underlying type.
    /// </summary>
    public class ValueTypeProvider : ISchemaTypeProvider
    {
        public bool TryGetType(SchemaTypeProviderContext context, out SchemaType schemaType)
        {
            schemaType = null;
            if (!context.Generator.TryGetType(context.MemberInfo, out Type type)) return false;
            type = Nullable.GetUnderlyingType(type) ?? type;

            if (type == typeof(string)) schemaType = new SchemaString();
            else if (type == typeof(bool)) schemaType = new SchemaBoolean();
            else if (type == typeof(DateTime)) schemaType = new SchemaDateTime();
            else if (type == typeof(TimeSpan)) schemaType = new SchemaTimeSpan();
            else if (SchemaInteger.ValidTypes.Contains(type))
                schemaType = new SchemaInteger
                {
                    Minimum = Convert.ToInt64(type.GetField("MinValue").GetValue(null)),
                    Maximum = Convert.ToInt64(type.GetField("MaxValue").GetValue(null)),
                    Step = 1
                };
            else if (SchemaRealNumber.ValidTypes.Contains(type))
                schemaType = new SchemaRealNumber { Minimum = decimal.MinValue, Maximum = decimal.MaxValue };

            return schemaType != null;
        }
    }
}
