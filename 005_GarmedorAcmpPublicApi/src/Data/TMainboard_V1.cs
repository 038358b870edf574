using Garmedor.Acmp.PublicApi.Constraints;
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
/// <summary>
/// class Mainboard
/// </summary>
public class TMainboard_V1
{
    /// <summary>
    /// Property Model
    /// </summary>
    [StringLengthConstraint(50)]
    public string Model { get; set; }
    /// <summary>
    /// Property Manufacturer
    /// </summary>
    [StringLengthConstraint(50)]
    public string Manufacturer { get; set; }
    /// <summary>
    /// Property Version
    /// </summary>
    [StringLengthConstraint(50)]
    public string Version { get; set; }
    /// <summary>
    /// Property Serial
    /// </summary>
    [StringLengthConstraint(50)]
    public string Serial { get; set; }
    /// <summary>
    /// Property Name
    /// </summary>
    [StringLengthConstraint(50)]
    public string Name { get; set; }
    /// <summary>
    /// Property Description
    /// </summary>
    [StringLengthConstraint(50)]
    public string Description { get; set; }
    /// <summary>
    /// Property InstallDate
    /// </summary>
    public System.DateTime InstallDate { get; set; }
    /// <summary>
    /// Property OtherIdentifyingInfo
    /// </summary>
    [StringLengthConstraint(50)]
    public string OtherIdentifyingInfo { get; set; }
    /// <summary>
    /// Property SlotLayout
    /// </summary>
    [StringLengthConstraint(50)]
    public string SlotLayout { get; set; }
    /// <summary>
    /// Property Status
    /// </summary>
    [StringLengthConstraint(50)]
    public string Status { get; set; }
    /// <summary>
    /// Property HostingBoard
    /// </summary>
    public bool HostingBoard { get; set; }
    /// <summary>
    /// Property HotSwappable
    /// </summary>
    public bool HotSwappable { get; set; }
    /// <summary>
    /// Property Removable
    /// </summary>
    public bool Removable { get; set; }
    /// <summary>
    /// Property Replaceable
    /// </summary>
    public bool Replaceable { get; set; }
    /// <summary>
    /// Property Depth
    /// </summary>
    public Int32 Depth { get; set; }
    /// <summary>
    /// Property Height
    /// </summary>
    public Int32 Height { get; set; }
    /// <summary>
    /// Property Weight
    /// </summary>
    public Int32 Weight { get; set; }
    /// <summary>
    /// Property Width
    /// </summary>
    public Int32 Width { get; set; }
}

}
