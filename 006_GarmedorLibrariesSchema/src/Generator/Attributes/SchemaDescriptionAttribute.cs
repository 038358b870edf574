using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes
{
    public class SchemaDescriptionAttribute : SchemaResourceAttribute
    {
        public SchemaDescriptionAttribute(string key, Type localizationSource = null) : base(key, localizationSource)
        {
        }
    }
}
