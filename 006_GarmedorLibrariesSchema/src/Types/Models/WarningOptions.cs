/*
 * Warning rules copied from SchemaWarningAttribute, with a tooltip localized per language code
 * that falls back to the member name.
 */
using System.Collections.Generic;

namespace Garmedor.Libraries.Schema.Types.Models
{
    public class WarningOptions
    {
        public string Pattern { get; set; }

        public string[] ContainsNot { get; set; }

        public int Min { get; set; }
        public int Max { get; set; }

        public IDictionary<string, string> Tooltip { get; set; }
    }
}
