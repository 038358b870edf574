using Garmedor.Acmp.PublicApi.Constraints;

namespace Garmedor.Acmp.PublicApi.Data
{
/// <summary>
/// class Machine
/// </summary>
public class TMachine_V1
{
    /// <summary>
    /// Property ChassisSerial
    /// </summary>
    [StringLengthConstraint(50)]
    public string ChassisSerial { get; set; }
    /// <summary>
    /// Property SystemManufacturer
    /// </summary>
    [StringLengthConstraint(50)]
    public string SystemManufacturer { get; set; }
    /// <summary>
    /// Property SystemModel
    /// </summary>
    [StringLengthConstraint(50)]
    public string SystemModel { get; set; }
    /// <summary>
    /// Property SystemSerial
    /// </summary>
    [StringLengthConstraint(80)]
    public string SystemSerial { get; set; }
    /// <summary>
    /// Property SystemUUID
    /// </summary>
    [StringLengthConstraint(50)]
    public string SystemUUID { get; set; }
    /// <summary>
    /// Property SystemVersion
    /// </summary>
    [StringLengthConstraint(50)]
    public string SystemVersion { get; set; }
}

}
