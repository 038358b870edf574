/*
 * Describes one action offered on a schema object, as filled by SchemaGenerator.GetAction from a
 * SchemaActionAttribute: localized texts keyed by two-letter language code, plus the file name and
 * full class name of the action's type.
 */
using System.Collections.Generic;
using Garmedor.Libraries.Schema.Types;

namespace Garmedor.Libraries.Schema
{
    public class SchemaAction
    {
        public string PreviousElementName { get; set; }

        public bool Required { get; set; }
        
        public string Icon { get; set; }

        public IDictionary<string, string> DisplayName { get; set; }

        public IDictionary<string, string> Description { get; set; }

        public IDictionary<string, string> ButtonText { get; set; }

        public IDictionary<string, string> LoadingScreenText { get; set; }

        public string AssemblyFileName { get; set; }
        
        public string ActionClassName { get; set; }
    }
}
