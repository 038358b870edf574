using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes
{
    /// <summary>
    /// The setting applies only while the enum setting EnumDependency has the value EnumDependencyValue.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SchemaEnumDependencyAttribute : Attribute
    {
        public SchemaEnumDependencyAttribute(string enumDependency, string enumDependencyValue)
        {
            EnumDependency = enumDependency;
            EnumDependencyValue = enumDependencyValue;
        }

        public string EnumDependency { get; }

        public string EnumDependencyValue { get; }
    }
}
