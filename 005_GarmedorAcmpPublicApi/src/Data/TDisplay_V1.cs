using Garmedor.Acmp.PublicApi.Constraints;

namespace Garmedor.Acmp.PublicApi.Data
{
/// <summary>
/// class Display
/// </summary>
public class TDisplay_V1
{
    /// <summary>
    /// Property Adapter
    /// </summary>
    [StringLengthConstraint(200)]
    public string Adapter { get; set; }
    /// <summary>
    /// Property AdapterChipset
    /// </summary>
    [StringLengthConstraint(70)]
    public string AdapterChipset { get; set; }
    /// <summary>
    /// Property AdapterDAC
    /// </summary>
    [StringLengthConstraint(50)]
    public string AdapterDAC { get; set; }
    /// <summary>
    /// Property AdapterRAM
    /// </summary>
    public string AdapterRAM { get; set; }
    /// <summary>
    /// Property DriverVersion
    /// </summary>
    public string DriverVersion { get; set; }
    /// <summary>
    /// Property HorizontalResolution
    /// </summary>
    public string HorizontalResolution { get; set; }
    /// <summary>
    /// Property VerticalResolution
    /// </summary>
    public string VerticalResolution { get; set; }
    /// <summary>
    /// Property BiosVersion
    /// </summary>
    [StringLengthConstraint(50)]
    public string BiosVersion { get; set; }
    /// <summary>
    /// Property BiosDate
    /// </summary>
    [StringLengthConstraint(50)]
    public string BiosDate { get; set; }
}

}
