/*
 * Text field with the most generator features: the pattern, the comparison with another field, the
 * required flag, the warning rules and the enum dependency are all read from member attributes.
 * The generator always clears ValidationMessage and leaves Example and Default untouched.
 */
using System.Collections.Generic;
using Garmedor.Libraries.Schema.Types.Interfaces;
using Garmedor.Libraries.Schema.Types.Models;

namespace Garmedor.Libraries.Schema.Types
{
    public class SchemaString : SchemaType,
        ITypeWithPattern,
        ITypeWithValidationMessage,
        ITypeWithComparison,
        ITypeWithRequired,
        ITypeWithWarning,
        ITypeWithEnumDependency
    {
        public bool IsMultiline { get; set; }

        public IDictionary<string, string> Example { get; set; }

        public bool Required { get; set; }

        public string Pattern { get; set; }

        public string CompareWith { get; set; }

        public string CompareOperator { get; set; }

        public IDictionary<string, string> ValidationMessage { get; set; }

        public string Default { get; set; }

        public WarningOptions WarningOptions { get; set; }

        public string EnumDependency { get; set; }

        public string EnumDependencyValue { get; set; }
    }
}
