using Garmedor.Acmp.PublicApi.Constraints;
using System;

namespace Garmedor.Acmp.PublicApi.Data {
/// <summary>
/// class CPU
/// </summary>
public class TCPU_V1 {
  /// <summary>
  /// Property ProcessorName
  /// </summary>
  [RequiredConstraint]
  [StringLengthConstraint(50)]
  public string ProcessorName { get; set; }
  /// <summary>
  /// Property CPUCount
  /// </summary>
  public Int32 CPUCount { get; set; }
  /// <summary>
  /// Property Frequency
  /// </summary>
  public Int32 Frequency { get; set; }
  /// <summary>
  /// Property MaxFrequency
  /// </summary>
  public Int32 MaxFrequency { get; set; }
  /// <summary>
  /// Property CPUIDNameString
  /// </summary>
  [StringLengthConstraint(50)]
  public string CPUIDNameString { get; set; }
  /// <summary>
  /// Property NumberOfCores
  /// </summary>
  public Int32 NumberOfCores { get; set; }
  /// <summary>
  /// Property Architecture
  /// </summary>
  [StringLengthConstraint(50)]
  public string Architecture { get; set; }
}
}
