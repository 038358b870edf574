using Garmedor.Acmp.PublicApi.Constraints;

namespace Garmedor.Acmp.PublicApi.Data
{
/// <summary>
/// class HardDrive
/// </summary>
public class THardDrive_V1
{
    /// <summary>
    /// Property DeviceId
    /// </summary>
    public AcmpGuid DeviceId { get; set; }
    /// <summary>
    /// Property HaId
    /// </summary>
    public string HaId { get; set; }
    /// <summary>
    /// Property Size
    /// </summary>
    public long Size { get; set; }
    /// <summary>
    /// Property Model
    /// </summary>
    [StringLengthConstraint(200)]
    public string Model { get; set; }
}

}
