namespace Garmedor.Libraries.Schema.Types.Interfaces
{
    /// <summary>
    /// A schema type shown only while the enum setting EnumDependency has the value EnumDependencyValue
    /// (SchemaEnumDependencyAttribute).
    /// </summary>
    public interface ITypeWithEnumDependency
    {
        string EnumDependency { get; set; }
        string EnumDependencyValue { get; set; }
    }
}
