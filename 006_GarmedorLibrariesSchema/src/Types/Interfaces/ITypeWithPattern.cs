namespace Garmedor.Libraries.Schema.Types.Interfaces
{
    /// <summary>
    /// A schema type whose value must match a regular expression (SchemaPatternAttribute).
    /// </summary>
    public interface ITypeWithPattern
    {
        string Pattern { get; set; }
    }
}
