using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes.Action
{
    public class SchemaActionButtonTextAttribute : SchemaResourceAttribute
    {
        public SchemaActionButtonTextAttribute(string key, Type localizationSource = null) : base(key, localizationSource)
        {
        }
    }
}
