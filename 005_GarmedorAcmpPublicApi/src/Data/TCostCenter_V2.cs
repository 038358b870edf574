using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.Data;

// ReSharper disable InconsistentNaming
namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// CostCenter DataObject V2 contains the necessary information about a cost center.
  /// </summary>
  /// Hint: This class is used by "AdminAPI".
  public class TCostCenter_V2
  {
    #region Implicit operators 
    /// <summary>Performs an implicit conversion from <see cref="TCostCenter_V2" /> to <see cref="CostCenter" />.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator CostCenter(TCostCenter_V2 right)
    {
      // Both link lists are enumerated without a null check, so a caller who omits
      // ContactLinkCollection or MemberLinkCollection makes the conversion throw. An empty list
      // gives an empty list.
      return new CostCenter
      {
        ParentId = right.ParentId,
        Id = right.Id,
        Name = right.Name,
        Abbreviation = right.Abbreviation,
        Description = right.Description,
        FullPath = right.FullPath,
        Path = right.Path,
        AssetCount = right.AssetCount,
        ContactPersons = right.ContactLinkCollection.Select(x => (MasterDataContactLink)x).ToList(),
        Members = right.MemberLinkCollection.Select(x => (ContactInfo) x).ToList(),      
      };
    }

    /// <summary>Performs an implicit conversion from <see cref="CostCenter"/> to <see cref="TCostCenter_V2"/>.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator TCostCenter_V2(CostCenter right)
    {
      // ContactPersons and Members must be non-null in the model as well, or the Select call
      // throws. Each element goes through its own conversion operator.
      return new TCostCenter_V2
      {
        Id = right.Id,
        ParentId = right.ParentId,
        Name = right.Name,
        Abbreviation = right.Abbreviation,
        Description = right.Description,
        FullPath = right.FullPath,
        Path = right.Path,
        AssetCount = right.AssetCount ?? 0,
        ContactLinkCollection = right.ContactPersons.Select(x => (TMasterDataContactLink_V1)x).ToList(),
        MemberLinkCollection = right.Members.Select(x => (TContactInfo_V1) x).ToList(),   
      };
    }
    #endregion Implicit operators 

    #region Public properties   
    /// <summary>
    /// Name of the cost center
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public string Name { get; set; }

    /// <summary>
    /// Id of the cost center
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public AcmpGuid Id { get; set; }

    /// <summary>
    /// Id of the parent cost center
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public AcmpGuid ParentId { get; set; }

    /// <summary>
    /// Short name of the cost center
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public string Abbreviation { get; set; }

    /// <summary>
    /// Description with additional information about the cost center.
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public string Description { get; set; }

    /// <summary>
    /// Relative path of the cost center in the cost center tree.
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public string Path { get; set; }

    /// <summary>
    /// Full path (with id's) of the cost center in the cost center tree.
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public string FullPath { get; set; }

    /// <summary>
    /// Amount of directly linked assets.
    /// </summary>
    public int? AssetCount { get; set; }

    /// <summary>
    /// Contacts, which are directly linked to this cost center.
    /// Not the contacts linked to an asset connected to this cost center.
    /// </summary>
    public List<TMasterDataContactLink_V1> ContactLinkCollection { get; set; }

    /// <summary>
    /// Contacts, which are directly linked to this cost center.
    /// Not the contacts linked to an asset connected to this cost center.
    /// </summary>
    public List<TContactInfo_V1> MemberLinkCollection { get; set; }
    #endregion Public properties  

    #region Ctor 
    /// <summary>
    /// The empty constructor lets object initializers and deserializers build this type with both
    /// lists still null.
    /// </summary>
    public TCostCenter_V2() {}
    #endregion Ctor 
  }
}
