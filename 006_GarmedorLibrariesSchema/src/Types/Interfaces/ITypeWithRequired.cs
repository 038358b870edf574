namespace Garmedor.Libraries.Schema.Types.Interfaces
{
    /// <summary>
    /// A schema type that can be required (SchemaRequiredAttribute).
    /// </summary>
    public interface ITypeWithRequired
    {
        bool Required { get; set; }
    }
}
