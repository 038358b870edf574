using Garmedor.Acmp.PublicApi.Constraints;

namespace Garmedor.Acmp.PublicApi.Data {
/// <summary>
/// class Client
/// </summary>
public class TClient_V1 {
  /// <summary>
  /// Property ClientId
  /// </summary>
  public AcmpGuid ClientId { get; set; }
  /// <summary>
  /// Property ComputerName
  /// </summary>
  [StringLengthConstraint(200)]
  public string ComputerName { get; set; }
  /// <summary>
  /// Property ComputerDomain
  /// </summary>
  [StringLengthConstraint(200)]
  public string ComputerDomain { get; set; }
  /// <summary>
  /// Property MacAddress
  /// </summary>
  [StringLengthConstraint(20)]
  public string MacAddress { get; set; }
  /// <summary>
  /// Property ComputerSid
  /// </summary>
  [StringLengthConstraint(50)]
  public string ComputerSid { get; set; }
  /// <summary>
  /// Property ActiveDirectoryObjectId
  /// </summary>
  public AcmpGuid ActiveDirectoryObjectId { get; set; }
  /// <summary>
  /// Property ClientType
  /// </summary>
  public TClientType_V1 ClientType { get; set; }
  /// <summary>
  /// Property PrimaryIP
  /// </summary>
  public string PrimaryIP { get; set; }
  /// <summary>
  /// Property DisplayIP
  /// </summary>
  public string DisplayIP { get; set; }
}
}
