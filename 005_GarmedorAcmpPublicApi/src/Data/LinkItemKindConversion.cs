/*
 * Translates link item kinds in both directions between the domain enum
 * Garmedor.Acmp.Data.LinkItemKind and the V1 public API enum TAcmpItemKind_V1, using extension
 * methods. Each domain member that has a case is paired by hand with one V1 member, so the numeric
 * values of the two enums never have to agree. A paired value passed out and back returns
 * unchanged. A value with no case falls back to None on either side, so a member added to one enum
 * without a matching case silently becomes None and raises no error. The two methods share no
 * state and can be called in any order.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// A top-level class with no access modifier is internal, so these extension methods are
	/// visible only inside this assembly. The two switch statements must be edited together to keep
	/// the mapping symmetric.
	/// </summary>
	static /* internal */ class LinkItemKindConversion
	{
		/// <summary>
		/// The return type is nullable, but every path here, default included, yields a concrete
		/// member, so callers never receive null from this direction.
		/// </summary>
		public static TAcmpItemKind_V1? ToTAcmpItemKind_V1(this Garmedor.Acmp.Data.LinkItemKind value)
		{
			// The switch compares against named members, so reordering or renumbering either enum
			// does not change the result. Only adding or renaming members needs a new case, both
			// here and in ToAssetDocumentLinkKind.
			switch (value)
			{
				// Letter case differs between the enums (Hd versus HD, Kb versus KB), so exact
				// name matching cannot produce the pairing, and each case states it explicitly.
				case Garmedor.Acmp.Data.LinkItemKind.HdQuery:
					return TAcmpItemKind_V1.aiHDQuery;
				case Garmedor.Acmp.Data.LinkItemKind.KbArticle:
					return TAcmpItemKind_V1.aiKBArticle;
				case Garmedor.Acmp.Data.LinkItemKind.Query:
					return TAcmpItemKind_V1.aiQuery;
				case Garmedor.Acmp.Data.LinkItemKind.Report:
					return TAcmpItemKind_V1.aiReport;
				case Garmedor.Acmp.Data.LinkItemKind.CcScript:
					return TAcmpItemKind_V1.aiCCScript;
				case Garmedor.Acmp.Data.LinkItemKind.CcFunction:
					return TAcmpItemKind_V1.aiCCFunction;
				case Garmedor.Acmp.Data.LinkItemKind.HdTemplate:
					return TAcmpItemKind_V1.aiHDTemplate;
				case Garmedor.Acmp.Data.LinkItemKind.HdTicket:
					return TAcmpItemKind_V1.aiHDTicket;
				case Garmedor.Acmp.Data.LinkItemKind.Attachment:
					return TAcmpItemKind_V1.aiAttachment;
				case Garmedor.Acmp.Data.LinkItemKind.License:
					return TAcmpItemKind_V1.aiLicense;
				case Garmedor.Acmp.Data.LinkItemKind.HdEscalation:
					return TAcmpItemKind_V1.aiHDEscalation;
				case Garmedor.Acmp.Data.LinkItemKind.AgentTask:
					return TAcmpItemKind_V1.aiAgentTask;
				case Garmedor.Acmp.Data.LinkItemKind.Container:
					return TAcmpItemKind_V1.aiContainer;
				// Example: LinkItemKind.Client returns aiClient here, and aiClient passed to
				// ToAssetDocumentLinkKind returns Client again.
				case Garmedor.Acmp.Data.LinkItemKind.Client:
					return TAcmpItemKind_V1.aiClient;
				case Garmedor.Acmp.Data.LinkItemKind.TextModule:
					return TAcmpItemKind_V1.aiTextModule;
				case Garmedor.Acmp.Data.LinkItemKind.AcmpUser:
					return TAcmpItemKind_V1.aiAcmpUser;
				case Garmedor.Acmp.Data.LinkItemKind.Contact:
					return TAcmpItemKind_V1.aiContact;
				case Garmedor.Acmp.Data.LinkItemKind.BitLockerConfigurationProfile:
					return TAcmpItemKind_V1.aiBitLockerConfigurationProfile;
				case Garmedor.Acmp.Data.LinkItemKind.SystemLog:
					return TAcmpItemKind_V1.aiSystemLog;
				case Garmedor.Acmp.Data.LinkItemKind.JobLog:
					return TAcmpItemKind_V1.aiJobLog;
				case Garmedor.Acmp.Data.LinkItemKind.Queue:
					return TAcmpItemKind_V1.aiQueue;
				// Wum and aiWUM, like WakeOnLan and aiWakeOnLAN below, pair members whose names
				// differ only in letter case.
				case Garmedor.Acmp.Data.LinkItemKind.Wum:
					return TAcmpItemKind_V1.aiWUM;
				case Garmedor.Acmp.Data.LinkItemKind.OperatingSystem:
					return TAcmpItemKind_V1.aiOperatingSystem;
				case Garmedor.Acmp.Data.LinkItemKind.AnswerFile:
					return TAcmpItemKind_V1.aiAnswerFile;
				case Garmedor.Acmp.Data.LinkItemKind.BootImage:
					return TAcmpItemKind_V1.aiBootImage;
				case Garmedor.Acmp.Data.LinkItemKind.RolloutTemplate:
					return TAcmpItemKind_V1.aiRolloutTemplate;
				case Garmedor.Acmp.Data.LinkItemKind.Driver:
					return TAcmpItemKind_V1.aiDriver;
				case Garmedor.Acmp.Data.LinkItemKind.DriverPackage:
					return TAcmpItemKind_V1.aiDriverPackage;
				case Garmedor.Acmp.Data.LinkItemKind.JobTemplate:
					return TAcmpItemKind_V1.aiJobTemplate;
				case Garmedor.Acmp.Data.LinkItemKind.ProductKey:
					return TAcmpItemKind_V1.aiProductKey;
				case Garmedor.Acmp.Data.LinkItemKind.Config:
					return TAcmpItemKind_V1.aiConfig;
				// Asset, AssetType and AssetCollection are separate members that map to three
				// distinct V1 members, so each one needs its own case.
				case Garmedor.Acmp.Data.LinkItemKind.Asset:
					return TAcmpItemKind_V1.aiAsset;
				case Garmedor.Acmp.Data.LinkItemKind.AssetType:
					return TAcmpItemKind_V1.aiAssetType;
				case Garmedor.Acmp.Data.LinkItemKind.Location:
					return TAcmpItemKind_V1.aiLocation;
				case Garmedor.Acmp.Data.LinkItemKind.CostCenter:
					return TAcmpItemKind_V1.aiCostCenter;
				case Garmedor.Acmp.Data.LinkItemKind.Department:
					return TAcmpItemKind_V1.aiDepartment;
				case Garmedor.Acmp.Data.LinkItemKind.Company:
					return TAcmpItemKind_V1.aiCompany;
				case Garmedor.Acmp.Data.LinkItemKind.Field:
					return TAcmpItemKind_V1.aiField;
				case Garmedor.Acmp.Data.LinkItemKind.AssetCollection:
					return TAcmpItemKind_V1.aiAssetCollection;
				case Garmedor.Acmp.Data.LinkItemKind.Table:
					return TAcmpItemKind_V1.aiTable;
				case Garmedor.Acmp.Data.LinkItemKind.WakeOnLan:
					return TAcmpItemKind_V1.aiWakeOnLAN;
				case Garmedor.Acmp.Data.LinkItemKind.HdRules:
					return TAcmpItemKind_V1.aiHDRules;
				case Garmedor.Acmp.Data.LinkItemKind.Contract:
					return TAcmpItemKind_V1.aiContract;
				case Garmedor.Acmp.Data.LinkItemKind.LicenseProduct:
					return TAcmpItemKind_V1.aiLicenseProduct;
				case Garmedor.Acmp.Data.LinkItemKind.DetectionPattern:
					return TAcmpItemKind_V1.aiDetectionPattern;
				case Garmedor.Acmp.Data.LinkItemKind.LicenseCoefficient:
					return TAcmpItemKind_V1.aiLicenseCoefficient;
				case Garmedor.Acmp.Data.LinkItemKind.ReportJob:
					return TAcmpItemKind_V1.aiReportJob;
				case Garmedor.Acmp.Data.LinkItemKind.AcmpGroup:
					return TAcmpItemKind_V1.aiAcmpGroup;
				case Garmedor.Acmp.Data.LinkItemKind.Deployment:
					return TAcmpItemKind_V1.aiDeployment;
				case Garmedor.Acmp.Data.LinkItemKind.Avira:
					return TAcmpItemKind_V1.aiAvira;
				case Garmedor.Acmp.Data.LinkItemKind.AviraConfigurationProfile:
					return TAcmpItemKind_V1.aiAviraConfigurationProfile;
				case Garmedor.Acmp.Data.LinkItemKind.IpRange:
					return TAcmpItemKind_V1.aiIpRange;
				case Garmedor.Acmp.Data.LinkItemKind.InstallationRule:
					return TAcmpItemKind_V1.aiInstallationRule;
				case Garmedor.Acmp.Data.LinkItemKind.SpellCheck:
					return TAcmpItemKind_V1.aiSpellCheck;
				// None sits mid-list rather than first. Its position has no effect, because each
				// case is matched by name and returns immediately.
				case Garmedor.Acmp.Data.LinkItemKind.None:
					return TAcmpItemKind_V1.aiNone;
				// The entries from here on follow None in both switches. Keeping the two lists in
				// the same order makes it easy to check that every case has its counterpart.
				case Garmedor.Acmp.Data.LinkItemKind.AviraScanCollection:
					return TAcmpItemKind_V1.aiAviraScanCollection;
				case Garmedor.Acmp.Data.LinkItemKind.Tenant:
					return TAcmpItemKind_V1.aiTenant;
				case Garmedor.Acmp.Data.LinkItemKind.ManualClient:
					return TAcmpItemKind_V1.aiManualClient;
				case Garmedor.Acmp.Data.LinkItemKind.WumCollection:
					return TAcmpItemKind_V1.aiWumCollection;
				case Garmedor.Acmp.Data.LinkItemKind.ManagedSoftware:
					return TAcmpItemKind_V1.aiManagedSoftware;
				case Garmedor.Acmp.Data.LinkItemKind.CustomImage:
					return TAcmpItemKind_V1.aiCustomImage;
				case Garmedor.Acmp.Data.LinkItemKind.Kiosk:
					return TAcmpItemKind_V1.aiKiosk;
				// Any value without a case, such as an integer cast to LinkItemKind that names no
				// member, lands here and becomes aiNone. That is the same result as
				// LinkItemKind.None, so the two cannot be told apart afterward.
				default:
					return TAcmpItemKind_V1.aiNone;
			}
		}

		/// <summary>
		/// Inverse of ToTAcmpItemKind_V1, taking a nullable V1 value; null and unmatched values
		/// both yield LinkItemKind.None.
		/// </summary>
		public static Garmedor.Acmp.Data.LinkItemKind ToAssetDocumentLinkKind(this TAcmpItemKind_V1? value)
		{
			// A null value skips the switch entirely and reaches the final return.
			if (value != null)
			{
				// Value is read only after the null check, because reading it from a null nullable
				// throws InvalidOperationException.
				switch (value.Value)
				{
					// Each case here mirrors one in ToTAcmpItemKind_V1. A member listed on one
					// side but not the other would round-trip to None instead of to itself.
					case TAcmpItemKind_V1.aiHDQuery:
						return Garmedor.Acmp.Data.LinkItemKind.HdQuery;
					case TAcmpItemKind_V1.aiKBArticle:
						return Garmedor.Acmp.Data.LinkItemKind.KbArticle;
					case TAcmpItemKind_V1.aiQuery:
						return Garmedor.Acmp.Data.LinkItemKind.Query;
					case TAcmpItemKind_V1.aiReport:
						return Garmedor.Acmp.Data.LinkItemKind.Report;
					case TAcmpItemKind_V1.aiCCScript:
						return Garmedor.Acmp.Data.LinkItemKind.CcScript;
					case TAcmpItemKind_V1.aiCCFunction:
						return Garmedor.Acmp.Data.LinkItemKind.CcFunction;
					case TAcmpItemKind_V1.aiHDTemplate:
						return Garmedor.Acmp.Data.LinkItemKind.HdTemplate;
					case TAcmpItemKind_V1.aiHDTicket:
						return Garmedor.Acmp.Data.LinkItemKind.HdTicket;
					case TAcmpItemKind_V1.aiAttachment:
						return Garmedor.Acmp.Data.LinkItemKind.Attachment;
					case TAcmpItemKind_V1.aiLicense:
						return Garmedor.Acmp.Data.LinkItemKind.License;
					case TAcmpItemKind_V1.aiHDEscalation:
						return Garmedor.Acmp.Data.LinkItemKind.HdEscalation;
					case TAcmpItemKind_V1.aiAgentTask:
						return Garmedor.Acmp.Data.LinkItemKind.AgentTask;
					case TAcmpItemKind_V1.aiContainer:
						return Garmedor.Acmp.Data.LinkItemKind.Container;
					case TAcmpItemKind_V1.aiClient:
						return Garmedor.Acmp.Data.LinkItemKind.Client;
					case TAcmpItemKind_V1.aiTextModule:
						return Garmedor.Acmp.Data.LinkItemKind.TextModule;
					case TAcmpItemKind_V1.aiAcmpUser:
						return Garmedor.Acmp.Data.LinkItemKind.AcmpUser;
					case TAcmpItemKind_V1.aiContact:
						return Garmedor.Acmp.Data.LinkItemKind.Contact;
					case TAcmpItemKind_V1.aiBitLockerConfigurationProfile:
						return Garmedor.Acmp.Data.LinkItemKind.BitLockerConfigurationProfile;
					case TAcmpItemKind_V1.aiSystemLog:
						return Garmedor.Acmp.Data.LinkItemKind.SystemLog;
					case TAcmpItemKind_V1.aiJobLog:
						return Garmedor.Acmp.Data.LinkItemKind.JobLog;
					case TAcmpItemKind_V1.aiQueue:
						return Garmedor.Acmp.Data.LinkItemKind.Queue;
					// Example: aiWUM returns Wum, and Wum passed to ToTAcmpItemKind_V1 returns
					// aiWUM.
					case TAcmpItemKind_V1.aiWUM:
						return Garmedor.Acmp.Data.LinkItemKind.Wum;
					case TAcmpItemKind_V1.aiOperatingSystem:
						return Garmedor.Acmp.Data.LinkItemKind.OperatingSystem;
					case TAcmpItemKind_V1.aiAnswerFile:
						return Garmedor.Acmp.Data.LinkItemKind.AnswerFile;
					case TAcmpItemKind_V1.aiBootImage:
						return Garmedor.Acmp.Data.LinkItemKind.BootImage;
					case TAcmpItemKind_V1.aiRolloutTemplate:
						return Garmedor.Acmp.Data.LinkItemKind.RolloutTemplate;
					case TAcmpItemKind_V1.aiDriver:
						return Garmedor.Acmp.Data.LinkItemKind.Driver;
					case TAcmpItemKind_V1.aiDriverPackage:
						return Garmedor.Acmp.Data.LinkItemKind.DriverPackage;
					case TAcmpItemKind_V1.aiJobTemplate:
						return Garmedor.Acmp.Data.LinkItemKind.JobTemplate;
					case TAcmpItemKind_V1.aiProductKey:
						return Garmedor.Acmp.Data.LinkItemKind.ProductKey;
					case TAcmpItemKind_V1.aiConfig:
						return Garmedor.Acmp.Data.LinkItemKind.Config;
					case TAcmpItemKind_V1.aiAsset:
						return Garmedor.Acmp.Data.LinkItemKind.Asset;
					case TAcmpItemKind_V1.aiAssetType:
						return Garmedor.Acmp.Data.LinkItemKind.AssetType;
					case TAcmpItemKind_V1.aiLocation:
						return Garmedor.Acmp.Data.LinkItemKind.Location;
					case TAcmpItemKind_V1.aiCostCenter:
						return Garmedor.Acmp.Data.LinkItemKind.CostCenter;
					case TAcmpItemKind_V1.aiDepartment:
						return Garmedor.Acmp.Data.LinkItemKind.Department;
					case TAcmpItemKind_V1.aiCompany:
						return Garmedor.Acmp.Data.LinkItemKind.Company;
					case TAcmpItemKind_V1.aiField:
						return Garmedor.Acmp.Data.LinkItemKind.Field;
					case TAcmpItemKind_V1.aiAssetCollection:
						return Garmedor.Acmp.Data.LinkItemKind.AssetCollection;
					case TAcmpItemKind_V1.aiTable:
						return Garmedor.Acmp.Data.LinkItemKind.Table;
					case TAcmpItemKind_V1.aiWakeOnLAN:
						return Garmedor.Acmp.Data.LinkItemKind.WakeOnLan;
					case TAcmpItemKind_V1.aiHDRules:
						return Garmedor.Acmp.Data.LinkItemKind.HdRules;
					case TAcmpItemKind_V1.aiContract:
						return Garmedor.Acmp.Data.LinkItemKind.Contract;
					case TAcmpItemKind_V1.aiLicenseProduct:
						return Garmedor.Acmp.Data.LinkItemKind.LicenseProduct;
					case TAcmpItemKind_V1.aiDetectionPattern:
						return Garmedor.Acmp.Data.LinkItemKind.DetectionPattern;
					case TAcmpItemKind_V1.aiLicenseCoefficient:
						return Garmedor.Acmp.Data.LinkItemKind.LicenseCoefficient;
					case TAcmpItemKind_V1.aiReportJob:
						return Garmedor.Acmp.Data.LinkItemKind.ReportJob;
					case TAcmpItemKind_V1.aiAcmpGroup:
						return Garmedor.Acmp.Data.LinkItemKind.AcmpGroup;
					case TAcmpItemKind_V1.aiDeployment:
						return Garmedor.Acmp.Data.LinkItemKind.Deployment;
					case TAcmpItemKind_V1.aiAvira:
						return Garmedor.Acmp.Data.LinkItemKind.Avira;
					case TAcmpItemKind_V1.aiAviraConfigurationProfile:
						return Garmedor.Acmp.Data.LinkItemKind.AviraConfigurationProfile;
					case TAcmpItemKind_V1.aiIpRange:
						return Garmedor.Acmp.Data.LinkItemKind.IpRange;
					case TAcmpItemKind_V1.aiInstallationRule:
						return Garmedor.Acmp.Data.LinkItemKind.InstallationRule;
					case TAcmpItemKind_V1.aiSpellCheck:
						return Garmedor.Acmp.Data.LinkItemKind.SpellCheck;
					// aiNone maps to None, which is also what the final fallback returns, so an
					// explicit aiNone and an unknown V1 value give the same domain result.
					case TAcmpItemKind_V1.aiNone:
						return Garmedor.Acmp.Data.LinkItemKind.None;
					case TAcmpItemKind_V1.aiAviraScanCollection:
						return Garmedor.Acmp.Data.LinkItemKind.AviraScanCollection;
					case TAcmpItemKind_V1.aiTenant:
						return Garmedor.Acmp.Data.LinkItemKind.Tenant;
					case TAcmpItemKind_V1.aiManualClient:
						return Garmedor.Acmp.Data.LinkItemKind.ManualClient;
					case TAcmpItemKind_V1.aiWumCollection:
						return Garmedor.Acmp.Data.LinkItemKind.WumCollection;
					case TAcmpItemKind_V1.aiManagedSoftware:
						return Garmedor.Acmp.Data.LinkItemKind.ManagedSoftware;
					case TAcmpItemKind_V1.aiCustomImage:
						return Garmedor.Acmp.Data.LinkItemKind.CustomImage;
					// The switch has no default label, so a V1 value not listed here leaves the
					// switch without returning and reaches the return below.
					case TAcmpItemKind_V1.aiKiosk:
						return Garmedor.Acmp.Data.LinkItemKind.Kiosk;
				}
			}

			// Shared fallback for null input and for any V1 value that has no case above.
			return Garmedor.Acmp.Data.LinkItemKind.None;
		}
	}
}
