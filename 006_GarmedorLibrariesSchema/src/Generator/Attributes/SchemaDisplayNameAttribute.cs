using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes
{
    public class SchemaDisplayNameAttribute : SchemaResourceAttribute
    {
        public SchemaDisplayNameAttribute(string key, Type localizationSource = null) : base(key, localizationSource)
        {
        }
    }
}
