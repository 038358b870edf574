/*
 * Converts a location with its contacts between TLocation_V2 and Garmedor.Acmp.Data.Location. It
 * flattens or rebuilds the nested Address the same way TLocation_V1 does and also maps two contact
 * lists. ContactLinkCollection pairs with ContactPersons and MemberLinkCollection with Members,
 * and each element goes through its own implicit operator.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garmedor.Acmp.PublicApi.Data
{
  public class TLocation_V2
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
    /// <summary>
    /// This list must not be null for an inward conversion, because it is enumerated without a
    /// check; an empty list stays empty. MemberLinkCollection follows the same rule.
    /// </summary>
    public List<TMasterDataContactLink_V1> ContactLinkCollection { get; set; }
    public List<TContactInfo_V1> MemberLinkCollection { get; set; }
    public int? AssetCount { get; set; }

    /// <summary>
    /// Always creates a new Address, even when all four address fields are null, and builds new
    /// lists instead of sharing the incoming ones.
    /// </summary>
    public static implicit operator Garmedor.Acmp.Data.Location(TLocation_V2 right ) => new Garmedor.Acmp.Data.Location()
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
      AssetCount = right.AssetCount,
      ContactPersons = right.ContactLinkCollection.Select( x => ( Garmedor.Acmp.Data.MasterDataContactLink )x ).ToList(),
      Members = right.MemberLinkCollection.Select( x => ( Garmedor.Acmp.Data.ContactInfo )x ).ToList()
    };
    /// <summary>
    /// Address, ContactPersons and Members of the internal location must all be non-null, or this
    /// throws. A null AssetCount goes out as 0, and HasSubLocations stays false.
    /// </summary>
    public static implicit operator TLocation_V2(Garmedor.Acmp.Data.Location right ) => new TLocation_V2()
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
      AssetCount = right.AssetCount ?? 0,
      ContactLinkCollection = right.ContactPersons.Select( x => ( TMasterDataContactLink_V1 )x ).ToList(),
      MemberLinkCollection = right.Members.Select( x => ( TContactInfo_V1 )x ).ToList()
    };
  }
}
