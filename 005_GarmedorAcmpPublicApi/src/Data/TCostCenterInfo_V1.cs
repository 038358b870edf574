using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// REST data object to contains the necessary information about a cost center.
  /// </summary>
  /// Hint: This class is used by "AdminAPI".
  public class TCostCenterInfo_V1
  {
    #region Implicit operators

    /// <summary>Performs an implicit conversion from <see cref="TCostCenterInfo_V1" /> to <see cref="CostCenterInfo" />.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator CostCenterInfo(TCostCenterInfo_V1 right)
    {
      // This conversion runs in one direction only. AssetCount is copied as it is, so a null count
      // stays null in the model.
      return new CostCenterInfo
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
    /// Full path (with id's) of the cost center in the cost center tree.
    /// </summary>
    /// Hint: This property is used by "AdminAPI".
    public string FullPath { get; set; }

    /// <summary>     
    /// Relative path of the cost center in the cost center tree.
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
