using System;
using Garmedor.Libraries.Schema.Generator.Attributes.Interfaces;

namespace Garmedor.Libraries.Schema.Generator.Attributes
{
    /// <summary>
    /// Base of the attributes that name a resource string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public abstract class SchemaResourceAttribute : Attribute, IResourceAttribute
    {
        protected SchemaResourceAttribute(string key, Type localizationSource = null)
        {
            Key = key;
            LocalizationSource = localizationSource;
        }

        public string Key { get; }

        public Type LocalizationSource { get; }
    }
}
