/*
 * Enum field: AllowedValues maps names to long values, with localized names per value; dictionary
 * keys are written unchanged in JSON.
 */
using System.Collections.Generic;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaEnum : SchemaType
    {
        public IDictionary<string, IDictionary<string, string>> LocalizedValueNames { get; set; }

        public IDictionary<string, long> AllowedValues { get; set; }

        public long Default { get; set; }
    }
}
