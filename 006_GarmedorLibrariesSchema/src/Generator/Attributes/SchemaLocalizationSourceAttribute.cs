using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes
{
    /// <summary>
    /// The resource class (with a static ResourceManager property) for the resource attributes of a member,
    /// or of all members of a class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class SchemaLocalizationSourceAttribute : Attribute
    {
        public SchemaLocalizationSourceAttribute(Type localizationSource)
        {
            LocalizationSource = localizationSource;
        }

        public Type LocalizationSource { get; }
    }
}
