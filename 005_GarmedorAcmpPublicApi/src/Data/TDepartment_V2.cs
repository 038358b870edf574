using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.Data;

// ReSharper disable InconsistentNaming
namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// Department DataObject V2 contains the necessary information about a department.
  /// </summary>
  /// Hint: This class is used by "AdminAPI".
  public class TDepartment_V2
  {
    #region Implicit operators 

    /// <summary>Performs an implicit conversion from <see cref="TDepartment_V2" /> to <see cref="Department" />.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator Department(TDepartment_V2 right)
    {
      // An omitted MemberLinkCollection or ContactLinkCollection is treated like an empty list and
      // gives an empty list.
      return new Department
      {
        ParentId = right.ParentId,
        Id = right.Id,
        Name = right.Name,
        Abbreviation = right.Abbreviation,
        Description = right.Description,
        FullPath = right.FullPath,
        Path = right.Path,
        AssetCount = right.AssetCount,
        ContactPersons = (right.ContactLinkCollection ?? new List<TMasterDataContactLink_V1>()).Select(x => (MasterDataContactLink)x).ToList(),
        Members = (right.MemberLinkCollection ?? new List<TContactInfo_V1>()).Select(x => (ContactInfo) x).ToList(),
      };
    }

    /// <summary>Performs an implicit conversion from <see cref="Department" /> to <see cref="TDepartment_V2" />.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator TDepartment_V2(Department right)
    {
      // ContactPersons and Members must be non-null in the model, or the Select call throws. A
      // null AssetCount becomes 0.
      return new TDepartment_V2
      {
        ParentId = right.ParentId,
        Id = right.Id,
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
    /// Name of the department
    /// </summary>
    /// Hint: This property is used by "AdminAPI"
    public string Name { get; set; }

    /// <summary>
    /// Id of the department
    /// </summary>
    /// Hint: This property is used by "AdminAPI"
    public AcmpGuid Id { get; set; }

    /// <summary>
    /// Id of the parent department
    /// </summary>
    /// Hint: This property is used by "AdminAPI"
    public AcmpGuid ParentId { get; set; }

    /// <summary>
    /// Short name of the department
    /// </summary>
    /// Hint: This property is used by "AdminAPI"
    public string Abbreviation { get; set; }

    /// <summary>
    /// Description with additional information about the department.
    /// </summary>
    /// Hint: This property is used by "AdminAPI"
    public string Description { get; set; }

    /// <summary>
    /// Relative path of the department in the department tree.
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public string Path { get; set; }

    /// <summary>
    /// Full path (with id's) of the department in the department tree.
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public string FullPath { get; set; }

    /// <summary>
    /// Amount of directly linked assets.
    /// </summary>
    public int? AssetCount { get; set; }

    /// <summary>
    /// Administrative contacts of a master data object.
    /// Contacts, which are directly linked to the master data object.
    /// Not the contacts linked to an asset assigned to this master data object.
    /// </summary>
    public List<TContactInfo_V1> MemberLinkCollection { get; set; }

    /// <summary>
    /// Contacts, which are directly linked to this department.
    /// Not the contacts linked to an asset connected to this department.
    /// </summary>
    public List<TMasterDataContactLink_V1> ContactLinkCollection { get; set; }
    #endregion Public properties  

    #region Ctor 
    /// <summary>
    /// The empty constructor lets object initializers and deserializers build this type with both
    /// lists still null.
    /// </summary>
    public TDepartment_V2() { }
    #endregion Ctor 
  }
}
