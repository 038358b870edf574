/*
 * Text field serialized as "syntax". The generator sets Pattern and Required from attributes and
 * clears ValidationMessage, leaving SyntaxHighlighting and Default untouched.
 */
using System.Collections.Generic;
using Garmedor.Libraries.Schema.Types.Interfaces;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaSyntax : SchemaType, ITypeWithPattern, ITypeWithValidationMessage, ITypeWithRequired
    {
        public string SyntaxHighlighting { get; set; }
        public bool Required { get; set; }
        public string Pattern { get; set; }
        public IDictionary<string, string> ValidationMessage { get; set; }
        public string Default { get; set; }
    }
}
