/*
 * Shared shape of the numeric fields, with bounds, step and default all of type T. Through its
 * interfaces, the generator fills Unit, Pattern and the enum dependency from attributes and always
 * clears ValidationMessage. It has no Required flag.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using Garmedor.Libraries.Schema.Types.Interfaces;

namespace Garmedor.Libraries.Schema.Types
{
    public abstract class SchemaNumber<T> : SchemaType, ITypeWithPattern, ITypeWithValidationMessage, ITypeWithUnit, ITypeWithEnumDependency
    {
        public IDictionary<string, string> Unit { get; set; }
        public T Minimum { get; set; }
        public T Maximum { get; set; }
        public T Step { get; set; }

        public string Pattern { get; set; }
        public IDictionary<string, string> ValidationMessage { get; set; }

        public T Default { get; set; }

        public string EnumDependency { get; set; }
        public string EnumDependencyValue { get; set; }
    }
}
