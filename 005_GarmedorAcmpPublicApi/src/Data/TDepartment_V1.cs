using Garmedor.Acmp.Data;

// ReSharper disable InconsistentNaming
namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// Department DataObject V1 contains the necessary information about a department.
  /// </summary>
  /// Hint: This class is used by "AdminAPI".
  public class TDepartment_V1
  {
    #region Implicit operators 

    /// <summary>Performs an implicit conversion from <see cref="TDepartment_V1" /> to <see cref="Department" />.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator Department(TDepartment_V1 right)
    {
      // A missing AssetCount stays null on the way into the model. The other fields are copied
      // unchanged.
      return new Department
      {
        ParentId = right.ParentId,
        Id = right.Id,
        Name = right.Name,
        Abbreviation = right.Abbreviation,
        Description = right.Description,
        FullPath = right.FullPath,
        Path = right.Path,
        AssetCount = right.AssetCount
      };
    }

    /// <summary>Performs an implicit conversion from <see cref="Department" /> to <see cref="TDepartment_V1" />.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator TDepartment_V1(Department right)
    {
      // On the way out a null AssetCount becomes 0, so an unknown count reads as zero to the
      // caller.
      return new TDepartment_V1
      {
        ParentId = right.ParentId,
        Id = right.Id,
        Name = right.Name,
        Abbreviation = right.Abbreviation,
        Description = right.Description,
        FullPath = right.FullPath,
        Path = right.Path,
        AssetCount = right.AssetCount ?? 0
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
    #endregion Public properties  

    #region Ctor 
    /// <summary>
    /// The empty constructor lets object initializers and deserializers build this type.
    /// </summary>
    public TDepartment_V1() { }
    #endregion Ctor 
  }
}
