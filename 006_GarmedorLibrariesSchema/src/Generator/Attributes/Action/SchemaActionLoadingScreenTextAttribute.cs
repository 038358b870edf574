using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes.Action
{
    public class SchemaActionLoadingScreenTextAttribute : SchemaResourceAttribute
    {
        public SchemaActionLoadingScreenTextAttribute(string key, Type localizationSource = null) : base(key, localizationSource)
        {
        }
    }
}
