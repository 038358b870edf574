using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes.Action
{
    /// <summary>
    /// The icon of an action's button.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SchemaActionIconAttribute : Attribute
    {
        public SchemaActionIconAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
