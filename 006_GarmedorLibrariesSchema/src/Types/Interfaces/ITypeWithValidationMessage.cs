using System.Collections.Generic;

namespace Garmedor.Libraries.Schema.Types.Interfaces
{
    /// <summary>
    /// A schema type with a message, by language code, shown when its value is not valid.
    /// </summary>
    public interface ITypeWithValidationMessage
    {
        IDictionary<string, string> ValidationMessage { get; set; }
    }
}
