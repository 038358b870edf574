/*
 * Converts query metadata from the API type TQueryDataInfo_V1 to Garmedor.Acmp.Data.QueryDataInfo;
 * only this inward direction exists.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
  public class TQueryDataInfo_V1
  {
    public AcmpGuid Id { get; set; }
    public string Name { get; set; }
    public AcmpGuid FolderId { get; set; }
    public string Path { get; set; }
    public TQueryKind_V1? QueryKind { get; set; }
    public bool? IsEditable { get; set; }
    public bool? IsExecutable { get; set; }
    public bool? HasDynamicFilters { get; set; }
    public bool? IsSystemQuery { get; set; }

    /// <summary>
    /// Path fills the internal FullPath and FolderId fills ParentId. Each missing flag becomes
    /// false, so a null IsEditable reads as not editable.
    /// </summary>
    public static implicit operator Garmedor.Acmp.Data.QueryDataInfo(TQueryDataInfo_V1 right ) => new Garmedor.Acmp.Data.QueryDataInfo()
    {
      ParentId = right.FolderId,
      Id = right.Id,
      Name = right.Name,
      FullPath = right.Path,
      QueryKind = QueryKindConversion.ToQueryKind( right.QueryKind ),
      IsEditable = right.IsEditable ?? false,
      IsExecutable = right.IsExecutable ?? false,
      HasDynamicFilters = right.HasDynamicFilters ?? false,
      IsSystemQuery = right.IsSystemQuery ?? false
    };
  }
}
