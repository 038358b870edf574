using Garmedor.Acmp.PublicApi.Constraints;

namespace Garmedor.Acmp.PublicApi.Data
{
/// <summary>
/// class LogicalDrive
/// </summary>
public class TLogicalDrive_V1
{
    /// <summary>
    /// Property ID
    /// </summary>
    public AcmpGuid ID { get; set; }
    /// <summary>
    /// Property Name
    /// </summary>
    [RequiredConstraint]
    [StringLengthConstraint(200)]
    public string Name { get; set; }
    /// <summary>
    /// Property DriveLabel
    /// </summary>
    [StringLengthConstraint(200)]
    public string DriveLabel { get; set; }
    /// <summary>
    /// Property Capacity
    /// </summary>
    public long Capacity { get; set; }
    /// <summary>
    /// Property FreeSpace
    /// </summary>
    public long FreeSpace { get; set; }
    /// <summary>
    /// Property FileSystem
    /// </summary>
    [StringLengthConstraint(50)]
    public string FileSystem { get; set; }
    /// <summary>
    /// Property MediaType
    /// </summary>
    [StringLengthConstraint(50)]
    public string MediaType { get; set; }
    /// <summary>
    /// Property UNCPath
    /// </summary>
    [StringLengthConstraint(200)]
    public string UNCPath { get; set; }
}

}
