using Garmedor.Acmp.PublicApi.Constraints;
using System;

namespace Garmedor.Acmp.PublicApi.Data {
/// <summary>
/// class MacOsSoftware
/// </summary>
public class TMacOsSoftware_V1 {
  /// <summary>
  /// Property Name
  /// </summary>
  [RequiredConstraint]
  [StringLengthConstraint(200)]
  public string Name { get; set; }
  /// <summary>
  /// Property Version
  /// </summary>
  [RequiredConstraint]
  [StringLengthConstraint(200)]
  public string Version { get; set; }
  /// <summary>
  /// Property SwMacOsId
  /// </summary>
  public AcmpGuid SwMacOsId { get; set; }
  /// <summary>
  /// Property Kind
  /// </summary>
  [StringLengthConstraint(200)]
  public string Kind { get; set; }
  /// <summary>
  /// Property Is64Bit
  /// </summary>
  public bool Is64Bit { get; set; }
  /// <summary>
  /// Property Location
  /// </summary>
  [StringLengthConstraint(200)]
  public string Location { get; set; }
  /// <summary>
  /// Property LastModified
  /// </summary>
  public System.DateTime LastModified { get; set; }
}
}
