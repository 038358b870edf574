using Garmedor.Acmp.PublicApi.Constraints;
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
/// <summary>
/// class LinuxSoftware
/// </summary>
public class TLinuxSoftware_V1
{
    /// <summary>
    /// Property SwLinuxId
    /// </summary>
    public AcmpGuid SwLinuxId { get; set; }
    /// <summary>
    /// Property Name
    /// </summary>
    [RequiredConstraint]
    [StringLengthConstraint(80)]
    public string Name { get; set; }
    /// <summary>
    /// Property Version
    /// </summary>
    [RequiredConstraint]
    [StringLengthConstraint(110)]
    public string Version { get; set; }
    /// <summary>
    /// Property Description
    /// </summary>
    [StringLengthConstraint(200)]
    public string Description { get; set; }
    /// <summary>
    /// Property PackageType
    /// </summary>
    public TPackageType_V1 PackageType { get; set; }
    /// <summary>
    /// Property Homepage
    /// </summary>
    [StringLengthConstraint(100)]
    public string Homepage { get; set; }
    /// <summary>
    /// Deb package specific
    /// </summary>
    [StringLengthConstraint(40)]
    public string DebState { get; set; }
    /// <summary>
    /// Property DebAutoInstalled
    /// </summary>
    public bool DebAutoInstalled { get; set; }
    /// <summary>
    /// Property DebPriority
    /// </summary>
    [StringLengthConstraint(20)]
    public string DebPriority { get; set; }
    /// <summary>
    /// Property DebSection
    /// </summary>
    [StringLengthConstraint(30)]
    public string DebSection { get; set; }
    /// <summary>
    /// Property DebMaintainer
    /// </summary>
    [StringLengthConstraint(120)]
    public string DebMaintainer { get; set; }
    /// <summary>
    /// Property DebUncompressedSize
    /// </summary>
    public long DebUncompressedSize { get; set; }
    /// <summary>
    /// Rpm package specific
    /// </summary>
    [StringLengthConstraint(130)]
    public string RpmLicense { get; set; }
    /// <summary>
    /// Property RpmRelease
    /// </summary>
    [StringLengthConstraint(60)]
    public string RpmRelease { get; set; }
    /// <summary>
    /// Property RpmGroup
    /// </summary>
    [StringLengthConstraint(70)]
    public string RpmGroup { get; set; }
    /// <summary>
    /// Property RpmSize
    /// </summary>
    public long RpmSize { get; set; }
    /// <summary>
    /// Property RpmSignature
    /// </summary>
    [StringLengthConstraint(80)]
    public string RpmSignature { get; set; }
    /// <summary>
    /// Property RpmSourceRpm
    /// </summary>
    [StringLengthConstraint(90)]
    public string RpmSourceRpm { get; set; }
    /// <summary>
    /// Property RpmBuildDate
    /// </summary>
    public System.DateTime RpmBuildDate { get; set; }
    /// <summary>
    /// Property RpmBuildHost
    /// </summary>
    [StringLengthConstraint(20)]
    public string RpmBuildHost { get; set; }
    /// <summary>
    /// Property RpmRelocations
    /// </summary>
    [StringLengthConstraint(30)]
    public string RpmRelocations { get; set; }
    /// <summary>
    /// Property RpmPackager
    /// </summary>
    [StringLengthConstraint(40)]
    public string RpmPackager { get; set; }
    /// <summary>
    /// Property RpmVendor
    /// </summary>
    [StringLengthConstraint(20)]
    public string RpmVendor { get; set; }
    /// <summary>
    /// Property RpmSummary
    /// </summary>
    [StringLengthConstraint(100)]
    public string RpmSummary { get; set; }
    /// <summary>
    /// Property RpmInstallDate
    /// </summary>
    public System.DateTime RpmInstallDate { get; set; }
    /// <summary>
    /// Property RpmArchitecture
    /// </summary>
    [StringLengthConstraint(60)]
    public string RpmArchitecture { get; set; }
}

}
