/*
 * Converts a full location between the flat TLocation_V1, which holds the address parts as its own
 * fields, and Garmedor.Acmp.Data.Location, which keeps them in a nested Address. Neither direction
 * carries HasSubLocations.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
  public class TLocation_V1
  {
    public AcmpGuid Id { get; set; }
    public AcmpGuid ParentId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Street { get; set; }
    public string City { get; set; }
    public string PostalCode { get; set; }
    public string Country { get; set; }
    public string Path { get; set; }
    public string FullPath { get; set; }
    public bool HasSubLocations { get; set; }
    public TLocationKind_V1? LocationKind { get; set; }
    public int? AssetCount { get; set; }

    /// <summary>
    /// Always builds a new Address from the four flat fields, even when all four are null.
    /// </summary>
    public static implicit operator Garmedor.Acmp.Data.Location( TLocation_V1 right ) => new Garmedor.Acmp.Data.Location()
    {
      Id = right.Id,
      ParentId = right.ParentId,
      Name = right.Name,
      Description = right.Description,
      Address = new Garmedor.Acmp.Data.Address()
      {
        Street = right.Street,
        City = right.City,
        PostalCode = right.PostalCode,
        Country = right.Country
      },
      Path = right.Path,
      FullPath = right.FullPath,
      LocationKind = LocationKindConversion.ToLocationKind( right.LocationKind ),
      AssetCount = right.AssetCount
    };
    /// <summary>
    /// Reads right.Address without a null check, so a Location without an Address throws. A null
    /// AssetCount goes out as 0.
    /// </summary>
    public static implicit operator TLocation_V1( Garmedor.Acmp.Data.Location right ) => new TLocation_V1()
    {
      Id = right.Id,
      ParentId = right.ParentId,
      Name = right.Name,
      Description = right.Description,
      Street = right.Address.Street,
      City = right.Address.City,
      PostalCode = right.Address.PostalCode,
      Country = right.Address.Country,
      Path = right.Path,
      FullPath = right.FullPath,
      LocationKind = LocationKindConversion.ToLocationKind( right.LocationKind ),
      AssetCount = right.AssetCount ?? 0
    };
  }
}
