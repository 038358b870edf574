using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes
{
    public class SchemaUnitAttribute : SchemaResourceAttribute
    {
        public SchemaUnitAttribute(string key, Type localizationSource = null) : base(key, localizationSource)
        {
        }
    }
}
