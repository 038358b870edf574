using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes
{
    /// <summary>
    /// The regular expression the value must match.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SchemaPatternAttribute : Attribute
    {
        public SchemaPatternAttribute(string pattern)
        {
            Pattern = pattern;
        }

        public string Pattern { get; }
    }
}
