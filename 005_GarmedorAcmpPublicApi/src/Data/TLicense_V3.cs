/*
 * Describes one license: identity, expiration, counts, license type, reassignment, downgrade,
 * new-version and secondary-usage rights, calculation method, finance data and a contract id.
 */
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data;

/// <summary>
///	The DataContract Type "License"
/// </summary>
public class TLicense_V3
{
    public AcmpGuid Id { get; set; }

    public string Name { get; set; }

    public string CustomId { get; set; }

    /// <summary>
    /// AcquisitionChannel is an AcmpGuid, so it stores an id rather than a name.
    /// </summary>
    public AcmpGuid AcquisitionChannel { get; set; }

    public string Description { get; set; }

    public System.DateTime ExpirationDate { get; set; }

    public bool HasExpirationDate { get; set; }

    public int WarnDaysBeforeExpiration { get; set; }

    public bool HasLimitedLicenseCount { get; set; }

    /// <summary>
    /// LicenseCount and SecondaryUsageCount are float, so they can hold fractional counts such as
    /// 0.5.
    /// </summary>
    public float LicenseCount { get; set; }

    public TLicenseType_V2 LicenseType { get; set; }

    public bool HasReassignmentRestriction { get; set; }

    public int DaysOfRestrictionPeriod { get; set; }

    public bool HasDowngradeRight { get; set; }

    public bool HasNewVersionRight { get; set; }

    public System.DateTime NewVersionRightDate { get; set; }

    public bool HasSecondaryUsage { get; set; }

    public float SecondaryUsageCount { get; set; }

    public TLicenseCalculationMethod_V2 CalculationMethod { get; set; }

    public int AllowedAdditionalVirtualInstallations { get; set; }

    public TFinance_V1 Finance { get; set; }

    /// <summary>
    /// Only the contract's id is kept, not a contract object.
    /// </summary>
    public AcmpGuid ContractId { get; set; }
}
