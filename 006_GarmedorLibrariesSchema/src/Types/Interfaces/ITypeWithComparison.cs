namespace Garmedor.Libraries.Schema.Types.Interfaces
{
    /// <summary>
    /// A schema type whose value is compared with another setting (SchemaComparisonAttribute).
    /// </summary>
    public interface ITypeWithComparison
    {
        string CompareWith { get; set; }
        string CompareOperator { get; set; }
    }
}
