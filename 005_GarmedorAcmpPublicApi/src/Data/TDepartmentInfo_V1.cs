using Garmedor.Acmp.Data;

// ReSharper disable InconsistentNaming
namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// DepartmentInfo DataObject V1 contains the necessary information about a department.
  /// </summary>
  /// Hint: This class is used by "AdminAPI".
  public class TDepartmentInfo_V1
  {
    #region Implicit operators 

    /// <summary>Performs an implicit conversion from <see cref="TDepartmentInfo_V1" /> to <see cref="DepartmentInfo" />.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator DepartmentInfo(TDepartmentInfo_V1 right)
    {
      // This conversion runs in one direction only. AssetCount is copied as it is, so a null count
      // stays null in the model, and a null right throws.
      return new DepartmentInfo
      {
        ParentId = right.ParentId,
        Id = right.Id,
        Name = right.Name,
        Abbreviation = right.Abbreviation,
        FullPath = right.FullPath,
        Path = right.Path,
        AssetCount = right.AssetCount,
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
    /// Full path (with id's) of the department in the department tree.
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public string FullPath { get; set; }

    /// <summary>
    /// Relative path of the department in the department tree.
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public string Path { get; set; }
    
    /// <summary>
    /// Amount of directly linked assets.
    /// </summary>
    public int? AssetCount { get; set; }
    #endregion Public properties  
  }
}
