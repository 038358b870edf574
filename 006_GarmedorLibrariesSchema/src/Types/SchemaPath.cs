/*
 * Path field. Its ValidationMessage is not behind ITypeWithValidationMessage, so the generator
 * neither clears nor sets it; only Required comes from attributes.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using Garmedor.Libraries.Schema.Types.Interfaces;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaPath : SchemaType, ITypeWithRequired
    {
        public IDictionary<string, string> Example { get; set; }

        public bool Required { get; set; }

        public bool FolderMode { get; set; }

        public IDictionary<string, string> ValidationMessage { get; set; }

        public string Default { get; set; }
    }
}
