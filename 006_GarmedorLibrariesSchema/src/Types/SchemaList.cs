/*
 * List field whose ElementType is itself a SchemaType, serialized with its own $type name. The
 * generator's attribute pass sets only Required here, plus the shared display name and
 * description.
 */
using System.Collections.Generic;
using Garmedor.Libraries.Schema.Types.Interfaces;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaList : SchemaType, ITypeWithRequired
    {
        public SchemaType ElementType { get; set; }

        public string ElementName { get; set; }

        public bool Required { get; set; }

        public int MaxEntries { get; set; }

        public List<string> DefaultEntries { get; set; }

        public string StringEntryExample { get; set; }

        public string StringEntryWarningPattern { get; set; }
    }
}
