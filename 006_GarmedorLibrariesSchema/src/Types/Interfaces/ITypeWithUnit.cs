using System.Collections.Generic;

namespace Garmedor.Libraries.Schema.Types.Interfaces
{
    /// <summary>
    /// A schema type with a unit, localised by language code (SchemaUnitAttribute).
    /// </summary>
    public interface ITypeWithUnit
    {
        IDictionary<string, string> Unit { get; set; }
    }
}
