/*
 * Describes a client's operating system: identity, version, registration, boot and time-zone data.
 */
using Garmedor.Acmp.PublicApi.Constraints;
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// Most text fields carry StringLengthConstraint caps from 10 to 100 characters. ReleaseID,
	/// SKU, TimeZoneIndex and both bias values carry none.
	/// </summary>
	public class TOperatingSystem_V1
	{
		[StringLengthConstraint(100)]
		public string OSString { get; set; }
		/// <summary>
		/// OSNumber and Platform share the smallest text cap here apart from OSArchitecture, 15
		/// characters.
		/// </summary>
		[StringLengthConstraint(15)]
		public string OSNumber { get; set; }
		[StringLengthConstraint(10)]
		public string OSArchitecture { get; set; }
		[StringLengthConstraint(50)]
		public string ServicePack { get; set; }
		[StringLengthConstraint(100)]
		public string ProductType { get; set; }
		[StringLengthConstraint(50)]
		public string LastLoggedOnUser { get; set; }
		[StringLengthConstraint(50)]
		public string Language { get; set; }
		/// <summary>
		/// Major and minor version are ints, while Version below is a separate string capped at 50.
		/// </summary>
		public int MajVersion { get; set; }
		public int MinVersion { get; set; }
		/// <summary>
		/// ReleaseID and SKU have no length constraint, unlike most strings in this type.
		/// </summary>
		public string ReleaseID { get; set; }
		public int OSLanguageID { get; set; }
		public string SKU { get; set; }
		[StringLengthConstraint(50)]
		public string WMIVersion { get; set; }
		[StringLengthConstraint(50)]
		public string Version { get; set; }
		[StringLengthConstraint(50)]
		public string ProductID { get; set; }
		[StringLengthConstraint(80)]
		public string RegisteredUser { get; set; }
		/// <summary>
		/// InstallDate and LastBoot are non-nullable DateTime values, so an unset value stays at
		/// DateTime's default.
		/// </summary>
		public DateTime InstallDate { get; set; }
		[StringLengthConstraint(50)]
		public string SerialNumber { get; set; }
		public int OSSuiteMask { get; set; }
		public DateTime LastBoot { get; set; }
		[StringLengthConstraint(15)]
		public string Platform { get; set; }
		[StringLengthConstraint(70)]
		public string RegisteredOrg { get; set; }
		/// <summary>
		/// TimeZoneIndex, StandardBias and DaylightBias are kept as unconstrained strings rather
		/// than numbers.
		/// </summary>
		public string TimeZoneIndex { get; set; }
		[StringLengthConstraint(100)]
		public string Region { get; set; }
		[StringLengthConstraint(100)]
		public string StandardName { get; set; }
		public string StandardBias { get; set; }
		[StringLengthConstraint(100)]
		public string DaylightName { get; set; }
		public string DaylightBias { get; set; }
    }
}
