using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes.Action
{
    /// <summary>
    /// Adds the action class Type to the schema of the settings class, after the element PreviousElementName.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class SchemaActionAttribute : Attribute
    {
        public SchemaActionAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; }

        public string PreviousElementName { get; set; }
    }
}
