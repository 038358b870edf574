using Garmedor.Acmp.PublicApi.Constraints;
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
/// <summary>
/// class Battery
/// </summary>
public class TBattery_V1
{
    /// <summary>
    /// Property Name
    /// </summary>
    [RequiredConstraint]
    [StringLengthConstraint(50)]
    public string Name { get; set; }
    /// <summary>
    /// Property ChargeStatus
    /// </summary>
    [StringLengthConstraint(21)]
    public string ChargeStatus { get; set; }
    /// <summary>
    /// Property PowerStatus
    /// </summary>
    [StringLengthConstraint(20)]
    public string PowerStatus { get; set; }
    /// <summary>
    /// Property BatteryExists
    /// </summary>
    public Int32 BatteryExists { get; set; }
    /// <summary>
    /// Property LifePercent
    /// </summary>
    public Int32 LifePercent { get; set; }
    /// <summary>
    /// Property LifeFullTime
    /// </summary>
    public Int32 LifeFullTime { get; set; }
    /// <summary>
    /// Property LifeTime
    /// </summary>
    public Int32 LifeTime { get; set; }
    /// <summary>
    /// Property DesignCapacity
    /// </summary>
    public Int32 DesignCapacity { get; set; }
    /// <summary>
    /// Property DesignVoltage
    /// </summary>
    public Int32 DesignVoltage { get; set; }
    /// <summary>
    /// Property EstimatedChargeRemaining
    /// </summary>
    public Int32 EstimatedChargeRemaining { get; set; }
    /// <summary>
    /// Property EstimatedRunTime
    /// </summary>
    public Int32 EstimatedRunTime { get; set; }
    /// <summary>
    /// Property ExpectedLife
    /// </summary>
    public Int32 ExpectedLife { get; set; }
    /// <summary>
    /// Property FullChargeCapacity
    /// </summary>
    public Int32 FullChargeCapacity { get; set; }
    /// <summary>
    /// Property MaxRechargeTime
    /// </summary>
    public Int32 MaxRechargeTime { get; set; }
    /// <summary>
    /// Property PowerManagementSupported
    /// </summary>
    public Int32 PowerManagementSupported { get; set; }
    /// <summary>
    /// Property TimeOnBattery
    /// </summary>
    public Int32 TimeOnBattery { get; set; }
    /// <summary>
    /// Property TimeToFullCharge
    /// </summary>
    public Int32 TimeToFullCharge { get; set; }
    /// <summary>
    /// Property Availability
    /// </summary>
    [StringLengthConstraint(50)]
    public string Availability { get; set; }
    /// <summary>
    /// Property BatteryStatus
    /// </summary>
    [StringLengthConstraint(50)]
    public string BatteryStatus { get; set; }
    /// <summary>
    /// Property Description
    /// </summary>
    [StringLengthConstraint(100)]
    public string Description { get; set; }
    /// <summary>
    /// Property Chemistry
    /// </summary>
    [StringLengthConstraint(50)]
    public string Chemistry { get; set; }
    /// <summary>
    /// Property DeviceID
    /// </summary>
    [StringLengthConstraint(50)]
    public string DeviceID { get; set; }
    /// <summary>
    /// Property InstallDate
    /// </summary>
    public System.DateTime InstallDate { get; set; }
    /// <summary>
    /// Property Location
    /// </summary>
    [StringLengthConstraint(50)]
    public string Location { get; set; }
    /// <summary>
    /// Property ManufactureDate
    /// </summary>
    public System.DateTime ManufactureDate { get; set; }
    /// <summary>
    /// Property Manufacturer
    /// </summary>
    [StringLengthConstraint(50)]
    public string Manufacturer { get; set; }
    /// <summary>
    /// Property Status
    /// </summary>
    [StringLengthConstraint(50)]
    public string Status { get; set; }
    /// <summary>
    /// Property StatusInfo
    /// </summary>
    [StringLengthConstraint(50)]
    public string StatusInfo { get; set; }
}

}
