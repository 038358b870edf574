using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes.Interfaces
{
    /// <summary>
    /// An attribute naming a resource string: Key in the resources of LocalizationSource (a class with a static
    /// ResourceManager property); without a source the generator looks for a SchemaLocalizationSourceAttribute.
    /// </summary>
    public interface IResourceAttribute
    {
        string Key { get; }

        Type LocalizationSource { get; }
    }
}
