/*
 * Abstract base of all field types, holding a display name and description keyed by two-letter
 * language code.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Garmedor.Libraries.Schema.Types
{
    public abstract class SchemaType
    {
        public IDictionary<string, string> DisplayName { get; set; }

        public IDictionary<string, string> Description { get; set; }
    }
}
