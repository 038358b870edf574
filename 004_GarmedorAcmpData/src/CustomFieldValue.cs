/*
 * Pairs a field id with its value, which is kept as a string.
 */
namespace Garmedor.Acmp.Data
{
    using System;

    public class CustomFieldValue
    {
        public Guid FieldId { get; set; }

        public string Value { get; set; }
    }
}
