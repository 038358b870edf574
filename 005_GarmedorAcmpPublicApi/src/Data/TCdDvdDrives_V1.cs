using Garmedor.Acmp.PublicApi.Constraints;
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
/// <summary>
/// class CdDvdDrives
/// </summary>
public class TCdDvdDrives_V1
{
    /// <summary>
    /// Property Availability
    /// </summary>
    [StringLengthConstraint(50)]
    public string Availability { get; set; }
    /// <summary>
    /// Property Capacity
    /// </summary>
    public Int32 Capacity { get; set; }
    /// <summary>
    /// Property Manufacturer
    /// </summary>
    [StringLengthConstraint(50)]
    public string Manufacturer { get; set; }
    /// <summary>
    /// Property MediaLoaded
    /// </summary>
    public Boolean MediaLoaded { get; set; }
    /// <summary>
    /// Property MediaType
    /// </summary>
    [StringLengthConstraint(50)]
    public string MediaType { get; set; }
    /// <summary>
    /// Property Model
    /// </summary>
    [RequiredConstraint]
    [StringLengthConstraint(50)]
    public string Model { get; set; }
    /// <summary>
    /// Property Status
    /// </summary>
    [StringLengthConstraint(50)]
    public string Status { get; set; }
    /// <summary>
    /// Property TransferRate
    /// </summary>
    public Int32 TransferRate { get; set; }
    /// <summary>
    /// Property VolumeName
    /// </summary>
    [StringLengthConstraint(50)]
    public string VolumeName { get; set; }
    /// <summary>
    /// Property VolumeSerial
    /// </summary>
    [StringLengthConstraint(50)]
    public string VolumeSerial { get; set; }
}

}
