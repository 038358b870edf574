/*
 * Marks a property with a maximum string length, kept as read-only metadata for code that reads
 * the attribute.
 */
using System;

namespace Garmedor.Acmp.PublicApi.Constraints
{
    [AttributeUsage(AttributeTargets.Property)]
    public class StringLengthConstraintAttribute : Attribute
    {
        public int MaxLength { get; }

        public StringLengthConstraintAttribute(int maxLength)
        {
            // Stored unchanged, so zero or negative values are kept as given.
            MaxLength = maxLength;
        }
    }
}
