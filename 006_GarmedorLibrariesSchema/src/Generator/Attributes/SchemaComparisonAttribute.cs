using System;

namespace Garmedor.Libraries.Schema.Generator.Attributes
{
    /// <summary>
    /// Ties the value to another setting: CompareWith names it, CompareOperator says how they compare.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SchemaComparisonAttribute : Attribute
    {
        public SchemaComparisonAttribute(string compareWith, string compareOperator)
        {
            CompareWith = compareWith;
            CompareOperator = compareOperator;
        }

        public string CompareWith { get; }

        public string CompareOperator { get; }
    }
}
