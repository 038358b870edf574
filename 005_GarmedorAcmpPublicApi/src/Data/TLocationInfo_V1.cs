/*
 * Converts a location summary between TLocationInfo_V1 and Garmedor.Acmp.Data.LocationInfo, and
 * LocationKind passes through LocationKindConversion in both directions.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
  public class TLocationInfo_V1
  {
    public AcmpGuid Id { get; set; }
    public AcmpGuid ParentId { get; set; }
    public string Name { get; set; }
    public string FullPath { get; set; }
    public string Path { get; set; }
    public bool HasSubLocations { get; set; }
    public TLocationKind_V1? LocationKind { get; set; }
    public int? AssetCount { get; set; }

    /// <summary>
    /// HasSubLocations is not carried inward, and a null input throws.
    /// </summary>
    public static implicit operator Garmedor.Acmp.Data.LocationInfo(TLocationInfo_V1 right ) => new Garmedor.Acmp.Data.LocationInfo()
    {
      Id = right.Id,
      ParentId = right.ParentId,
      Name = right.Name,
      FullPath = right.FullPath,
      Path = right.Path,
      LocationKind = LocationKindConversion.ToLocationKind( right.LocationKind ),
      AssetCount = right.AssetCount
    };
    /// <summary>
    /// AssetCount and HasSubLocations are not set here, so the result keeps null and false for
    /// them.
    /// </summary>
    public static implicit operator TLocationInfo_V1(Garmedor.Acmp.Data.LocationInfo right ) => new TLocationInfo_V1()
    {
      Id = right.Id,
      ParentId = right.ParentId,
      Name = right.Name,
      FullPath = right.FullPath,
      Path = right.Path,
      LocationKind = LocationKindConversion.ToLocationKind( right.LocationKind )
    };
  }
}
