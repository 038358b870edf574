using Garmedor.Libraries.Schema.Types.Models;

namespace Garmedor.Libraries.Schema.Types.Interfaces
{
    /// <summary>
    /// A schema type with a non-blocking warning (SchemaWarningAttribute).
    /// </summary>
    public interface ITypeWithWarning
    {
        WarningOptions WarningOptions { get; set; }
    }
}
