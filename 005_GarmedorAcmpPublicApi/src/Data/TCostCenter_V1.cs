using Garmedor.Acmp.Data;

// ReSharper disable InconsistentNaming
namespace Garmedor.Acmp.PublicApi.Data
{
  /// <summary>
  /// CostCenter DataObject V1 contains the necessary information about a cost center.
  /// </summary>
  /// Hint: This class is used by "AdminAPI".
  public class TCostCenter_V1
  {
    #region Implicit operators 
    /// <summary>Performs an implicit conversion from <see cref="TCostCenter_V1"/> to <see cref="CostCenter"/>.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator CostCenter(TCostCenter_V1 right)
    {
      // A missing AssetCount stays null on the way into the model. Every other field is copied as
      // it is, and a null right throws.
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
      };
    }

    /// <summary>Performs an implicit conversion from <see cref="CostCenter"/> to <see cref="TCostCenter_V1"/>.</summary>
    /// <param name="right">The right.</param>
    /// <returns>The result of the conversion.</returns>
    public static implicit operator TCostCenter_V1(CostCenter right)
    {
      // On the way out a null AssetCount becomes 0, so callers never see null here and cannot tell
      // it apart from a count of zero.
      return new TCostCenter_V1
      {
        Id = right.Id,
        ParentId = right.ParentId,
        Name = right.Name,
        Abbreviation = right.Abbreviation,
        Description = right.Description,
        FullPath = right.FullPath,
        Path = right.Path,
        AssetCount = right.AssetCount ?? 0,    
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
    #endregion Public properties  

    #region Ctor 
    /// <summary>
    /// The empty constructor is what lets object initializers and deserializers build this type.
    /// </summary>
    public TCostCenter_V1() {}
    #endregion Ctor 
  }
}
