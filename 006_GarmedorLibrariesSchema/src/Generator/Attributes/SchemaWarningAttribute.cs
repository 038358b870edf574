using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes
{
    /// <summary>
    /// A warning that does not block the value; Key names its tooltip. Becomes the type's WarningOptions.
    /// </summary>
    public class SchemaWarningAttribute : SchemaResourceAttribute
    {
        public SchemaWarningAttribute(string key, Type localizationSource = null) : base(key, localizationSource)
        {
        }

        public string Pattern { get; set; }

        public string[] ContainsNot { get; set; }

        public int Min { get; set; }

        public int Max { get; set; }
    }
}
