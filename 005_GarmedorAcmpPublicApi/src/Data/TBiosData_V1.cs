using Garmedor.Acmp.PublicApi.Constraints;
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
/// <summary>
/// class BiosData
/// </summary>
public class TBiosData_V1
{
    /// <summary>
    /// Property Name
    /// </summary>
    [StringLengthConstraint(50)]
    public string Name { get; set; }
    /// <summary>
    /// Property Copyright
    /// </summary>
    [StringLengthConstraint(50)]
    public string Copyright { get; set; }
    /// <summary>
    /// Property Date
    /// </summary>
    [StringLengthConstraint(50)]
    public System.DateTime Date { get; set; }
    /// <summary>
    /// Property BIOSVendor
    /// </summary>
    [StringLengthConstraint(50)]
    public string BIOSVendor { get; set; }
    /// <summary>
    /// Property BIOSVersion
    /// </summary>
    [StringLengthConstraint(50)]
    public string BIOSVersion { get; set; }
}

}
