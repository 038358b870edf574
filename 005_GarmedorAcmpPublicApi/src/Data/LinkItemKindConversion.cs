namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// Maps linked item kinds between the internal model and the public V1 interface, one case per
	/// kind in each direction, so a kind added to either enum needs a case in both methods or it
	/// silently becomes aiNone.
	/// </summary>
	static /* internal */ class LinkItemKindConversion
	{
		/// <summary>
		/// Never returns null despite the nullable return type: every known kind maps to its V1
		/// twin and any value outside the listed cases, such as a kind added internally later,
		/// falls to aiNone.
		/// </summary>
		public static TAcmpItemKind_V1? ToTAcmpItemKind_V1(this Garmedor.Acmp.Data.LinkItemKind value)
		{
			switch (value)
			{
				// The cases follow the declaration order of the kinds; keep both switches in the
				// same order so a missing pair is easy to spot by comparing them.
				case Garmedor.Acmp.Data.LinkItemKind.aiHDQuery:
					return TAcmpItemKind_V1.aiHDQuery;
				case Garmedor.Acmp.Data.LinkItemKind.aiKBArticle:
					return TAcmpItemKind_V1.aiKBArticle;
				case Garmedor.Acmp.Data.LinkItemKind.aiQuery:
					return TAcmpItemKind_V1.aiQuery;
				case Garmedor.Acmp.Data.LinkItemKind.aiReport:
					return TAcmpItemKind_V1.aiReport;
				case Garmedor.Acmp.Data.LinkItemKind.aiCCScript:
					return TAcmpItemKind_V1.aiCCScript;
				case Garmedor.Acmp.Data.LinkItemKind.aiCCFunction:
					return TAcmpItemKind_V1.aiCCFunction;
				case Garmedor.Acmp.Data.LinkItemKind.aiHDTemplate:
					return TAcmpItemKind_V1.aiHDTemplate;
				case Garmedor.Acmp.Data.LinkItemKind.aiHDTicket:
					return TAcmpItemKind_V1.aiHDTicket;
				case Garmedor.Acmp.Data.LinkItemKind.aiAttachment:
					return TAcmpItemKind_V1.aiAttachment;
				case Garmedor.Acmp.Data.LinkItemKind.aiLicense:
					return TAcmpItemKind_V1.aiLicense;
				case Garmedor.Acmp.Data.LinkItemKind.aiHDEscalation:
					return TAcmpItemKind_V1.aiHDEscalation;
				case Garmedor.Acmp.Data.LinkItemKind.aiAgentTask:
					return TAcmpItemKind_V1.aiAgentTask;
				case Garmedor.Acmp.Data.LinkItemKind.aiContainer:
					return TAcmpItemKind_V1.aiContainer;
				case Garmedor.Acmp.Data.LinkItemKind.aiClient:
					return TAcmpItemKind_V1.aiClient;
				case Garmedor.Acmp.Data.LinkItemKind.aiTextModule:
					return TAcmpItemKind_V1.aiTextModule;
				case Garmedor.Acmp.Data.LinkItemKind.aiAcmpUser:
					return TAcmpItemKind_V1.aiAcmpUser;
				case Garmedor.Acmp.Data.LinkItemKind.aiContact:
					return TAcmpItemKind_V1.aiContact;
				case Garmedor.Acmp.Data.LinkItemKind.aiBitLockerConfigurationProfile:
					return TAcmpItemKind_V1.aiBitLockerConfigurationProfile;
				case Garmedor.Acmp.Data.LinkItemKind.aiSystemLog:
					return TAcmpItemKind_V1.aiSystemLog;
				case Garmedor.Acmp.Data.LinkItemKind.aiJobLog:
					return TAcmpItemKind_V1.aiJobLog;
				case Garmedor.Acmp.Data.LinkItemKind.aiQueue:
					return TAcmpItemKind_V1.aiQueue;
				case Garmedor.Acmp.Data.LinkItemKind.aiWUM:
					return TAcmpItemKind_V1.aiWUM;
				case Garmedor.Acmp.Data.LinkItemKind.aiOperatingSystem:
					return TAcmpItemKind_V1.aiOperatingSystem;
				case Garmedor.Acmp.Data.LinkItemKind.aiAnswerFile:
					return TAcmpItemKind_V1.aiAnswerFile;
				case Garmedor.Acmp.Data.LinkItemKind.aiBootImage:
					return TAcmpItemKind_V1.aiBootImage;
				case Garmedor.Acmp.Data.LinkItemKind.aiRolloutTemplate:
					return TAcmpItemKind_V1.aiRolloutTemplate;
				case Garmedor.Acmp.Data.LinkItemKind.aiDriver:
					return TAcmpItemKind_V1.aiDriver;
				case Garmedor.Acmp.Data.LinkItemKind.aiDriverPackage:
					return TAcmpItemKind_V1.aiDriverPackage;
				case Garmedor.Acmp.Data.LinkItemKind.aiJobTemplate:
					return TAcmpItemKind_V1.aiJobTemplate;
				case Garmedor.Acmp.Data.LinkItemKind.aiProductKey:
					return TAcmpItemKind_V1.aiProductKey;
				case Garmedor.Acmp.Data.LinkItemKind.aiConfig:
					return TAcmpItemKind_V1.aiConfig;
				case Garmedor.Acmp.Data.LinkItemKind.aiAsset:
					return TAcmpItemKind_V1.aiAsset;
				case Garmedor.Acmp.Data.LinkItemKind.aiAssetType:
					return TAcmpItemKind_V1.aiAssetType;
				case Garmedor.Acmp.Data.LinkItemKind.aiLocation:
					return TAcmpItemKind_V1.aiLocation;
				case Garmedor.Acmp.Data.LinkItemKind.aiCostCenter:
					return TAcmpItemKind_V1.aiCostCenter;
				case Garmedor.Acmp.Data.LinkItemKind.aiDepartment:
					return TAcmpItemKind_V1.aiDepartment;
				case Garmedor.Acmp.Data.LinkItemKind.aiCompany:
					return TAcmpItemKind_V1.aiCompany;
				case Garmedor.Acmp.Data.LinkItemKind.aiField:
					return TAcmpItemKind_V1.aiField;
				case Garmedor.Acmp.Data.LinkItemKind.aiAssetCollection:
					return TAcmpItemKind_V1.aiAssetCollection;
				case Garmedor.Acmp.Data.LinkItemKind.aiTable:
					return TAcmpItemKind_V1.aiTable;
				case Garmedor.Acmp.Data.LinkItemKind.aiWakeOnLAN:
					return TAcmpItemKind_V1.aiWakeOnLAN;
				case Garmedor.Acmp.Data.LinkItemKind.aiHDRules:
					return TAcmpItemKind_V1.aiHDRules;
				case Garmedor.Acmp.Data.LinkItemKind.aiContract:
					return TAcmpItemKind_V1.aiContract;
				case Garmedor.Acmp.Data.LinkItemKind.aiLicenseProduct:
					return TAcmpItemKind_V1.aiLicenseProduct;
				case Garmedor.Acmp.Data.LinkItemKind.aiDetectionPattern:
					return TAcmpItemKind_V1.aiDetectionPattern;
				case Garmedor.Acmp.Data.LinkItemKind.aiLicenseCoefficient:
					return TAcmpItemKind_V1.aiLicenseCoefficient;
				case Garmedor.Acmp.Data.LinkItemKind.aiReportJob:
					return TAcmpItemKind_V1.aiReportJob;
				case Garmedor.Acmp.Data.LinkItemKind.aiAcmpGroup:
					return TAcmpItemKind_V1.aiAcmpGroup;
				case Garmedor.Acmp.Data.LinkItemKind.aiDeployment:
					return TAcmpItemKind_V1.aiDeployment;
				case Garmedor.Acmp.Data.LinkItemKind.aiAvira:
					return TAcmpItemKind_V1.aiAvira;
				case Garmedor.Acmp.Data.LinkItemKind.aiAviraConfigurationProfile:
					return TAcmpItemKind_V1.aiAviraConfigurationProfile;
				case Garmedor.Acmp.Data.LinkItemKind.aiIpRange:
					return TAcmpItemKind_V1.aiIpRange;
				case Garmedor.Acmp.Data.LinkItemKind.aiInstallationRule:
					return TAcmpItemKind_V1.aiInstallationRule;
				case Garmedor.Acmp.Data.LinkItemKind.aiSpellCheck:
					return TAcmpItemKind_V1.aiSpellCheck;
				// aiNone is listed explicitly as well as being the default, so an explicit none
				// and an unknown value give the same result and cannot be told apart by callers.
				case Garmedor.Acmp.Data.LinkItemKind.aiNone:
					return TAcmpItemKind_V1.aiNone;
				case Garmedor.Acmp.Data.LinkItemKind.aiAviraScanCollection:
					return TAcmpItemKind_V1.aiAviraScanCollection;
				case Garmedor.Acmp.Data.LinkItemKind.aiTenant:
					return TAcmpItemKind_V1.aiTenant;
				case Garmedor.Acmp.Data.LinkItemKind.aiManualClient:
					return TAcmpItemKind_V1.aiManualClient;
				case Garmedor.Acmp.Data.LinkItemKind.aiWumCollection:
					return TAcmpItemKind_V1.aiWumCollection;
				case Garmedor.Acmp.Data.LinkItemKind.aiManagedSoftware:
					return TAcmpItemKind_V1.aiManagedSoftware;
				case Garmedor.Acmp.Data.LinkItemKind.aiCustomImage:
					return TAcmpItemKind_V1.aiCustomImage;
				case Garmedor.Acmp.Data.LinkItemKind.aiKiosk:
					return TAcmpItemKind_V1.aiKiosk;
				// Unknown internal kinds are reported as aiNone rather than throwing, so a client
				// sees "no link kind" instead of an error for kinds the V1 interface does not
				// know.
				default:
					return TAcmpItemKind_V1.aiNone;
			}
		}

		/// <summary>
		/// Converts an optional V1 kind to the internal kind; null and any value without a case
		/// both yield aiNone, so this never throws on bad input.
		/// </summary>
		public static Garmedor.Acmp.Data.LinkItemKind ToAssetDocumentLinkKind(this TAcmpItemKind_V1? value)
		{
			// A null value skips the switch and reaches the aiNone return below.
			if (value != null)
			{
				// No default case here: unmatched values, including integers cast to the enum that
				// name no member, drop out of the switch to the aiNone fallback.
				switch (value.Value)
				{
					case TAcmpItemKind_V1.aiHDQuery:
						return Garmedor.Acmp.Data.LinkItemKind.aiHDQuery;
					case TAcmpItemKind_V1.aiKBArticle:
						return Garmedor.Acmp.Data.LinkItemKind.aiKBArticle;
					case TAcmpItemKind_V1.aiQuery:
						return Garmedor.Acmp.Data.LinkItemKind.aiQuery;
					case TAcmpItemKind_V1.aiReport:
						return Garmedor.Acmp.Data.LinkItemKind.aiReport;
					case TAcmpItemKind_V1.aiCCScript:
						return Garmedor.Acmp.Data.LinkItemKind.aiCCScript;
					case TAcmpItemKind_V1.aiCCFunction:
						return Garmedor.Acmp.Data.LinkItemKind.aiCCFunction;
					case TAcmpItemKind_V1.aiHDTemplate:
						return Garmedor.Acmp.Data.LinkItemKind.aiHDTemplate;
					case TAcmpItemKind_V1.aiHDTicket:
						return Garmedor.Acmp.Data.LinkItemKind.aiHDTicket;
					case TAcmpItemKind_V1.aiAttachment:
						return Garmedor.Acmp.Data.LinkItemKind.aiAttachment;
					case TAcmpItemKind_V1.aiLicense:
						return Garmedor.Acmp.Data.LinkItemKind.aiLicense;
					case TAcmpItemKind_V1.aiHDEscalation:
						return Garmedor.Acmp.Data.LinkItemKind.aiHDEscalation;
					case TAcmpItemKind_V1.aiAgentTask:
						return Garmedor.Acmp.Data.LinkItemKind.aiAgentTask;
					case TAcmpItemKind_V1.aiContainer:
						return Garmedor.Acmp.Data.LinkItemKind.aiContainer;
					case TAcmpItemKind_V1.aiClient:
						return Garmedor.Acmp.Data.LinkItemKind.aiClient;
					case TAcmpItemKind_V1.aiTextModule:
						return Garmedor.Acmp.Data.LinkItemKind.aiTextModule;
					case TAcmpItemKind_V1.aiAcmpUser:
						return Garmedor.Acmp.Data.LinkItemKind.aiAcmpUser;
					case TAcmpItemKind_V1.aiContact:
						return Garmedor.Acmp.Data.LinkItemKind.aiContact;
					case TAcmpItemKind_V1.aiBitLockerConfigurationProfile:
						return Garmedor.Acmp.Data.LinkItemKind.aiBitLockerConfigurationProfile;
					case TAcmpItemKind_V1.aiSystemLog:
						return Garmedor.Acmp.Data.LinkItemKind.aiSystemLog;
					case TAcmpItemKind_V1.aiJobLog:
						return Garmedor.Acmp.Data.LinkItemKind.aiJobLog;
					case TAcmpItemKind_V1.aiQueue:
						return Garmedor.Acmp.Data.LinkItemKind.aiQueue;
					case TAcmpItemKind_V1.aiWUM:
						return Garmedor.Acmp.Data.LinkItemKind.aiWUM;
					case TAcmpItemKind_V1.aiOperatingSystem:
						return Garmedor.Acmp.Data.LinkItemKind.aiOperatingSystem;
					case TAcmpItemKind_V1.aiAnswerFile:
						return Garmedor.Acmp.Data.LinkItemKind.aiAnswerFile;
					case TAcmpItemKind_V1.aiBootImage:
						return Garmedor.Acmp.Data.LinkItemKind.aiBootImage;
					case TAcmpItemKind_V1.aiRolloutTemplate:
						return Garmedor.Acmp.Data.LinkItemKind.aiRolloutTemplate;
					case TAcmpItemKind_V1.aiDriver:
						return Garmedor.Acmp.Data.LinkItemKind.aiDriver;
					case TAcmpItemKind_V1.aiDriverPackage:
						return Garmedor.Acmp.Data.LinkItemKind.aiDriverPackage;
					case TAcmpItemKind_V1.aiJobTemplate:
						return Garmedor.Acmp.Data.LinkItemKind.aiJobTemplate;
					case TAcmpItemKind_V1.aiProductKey:
						return Garmedor.Acmp.Data.LinkItemKind.aiProductKey;
					case TAcmpItemKind_V1.aiConfig:
						return Garmedor.Acmp.Data.LinkItemKind.aiConfig;
					case TAcmpItemKind_V1.aiAsset:
						return Garmedor.Acmp.Data.LinkItemKind.aiAsset;
					case TAcmpItemKind_V1.aiAssetType:
						return Garmedor.Acmp.Data.LinkItemKind.aiAssetType;
					case TAcmpItemKind_V1.aiLocation:
						return Garmedor.Acmp.Data.LinkItemKind.aiLocation;
					case TAcmpItemKind_V1.aiCostCenter:
						return Garmedor.Acmp.Data.LinkItemKind.aiCostCenter;
					case TAcmpItemKind_V1.aiDepartment:
						return Garmedor.Acmp.Data.LinkItemKind.aiDepartment;
					case TAcmpItemKind_V1.aiCompany:
						return Garmedor.Acmp.Data.LinkItemKind.aiCompany;
					case TAcmpItemKind_V1.aiField:
						return Garmedor.Acmp.Data.LinkItemKind.aiField;
					case TAcmpItemKind_V1.aiAssetCollection:
						return Garmedor.Acmp.Data.LinkItemKind.aiAssetCollection;
					case TAcmpItemKind_V1.aiTable:
						return Garmedor.Acmp.Data.LinkItemKind.aiTable;
					case TAcmpItemKind_V1.aiWakeOnLAN:
						return Garmedor.Acmp.Data.LinkItemKind.aiWakeOnLAN;
					case TAcmpItemKind_V1.aiHDRules:
						return Garmedor.Acmp.Data.LinkItemKind.aiHDRules;
					case TAcmpItemKind_V1.aiContract:
						return Garmedor.Acmp.Data.LinkItemKind.aiContract;
					case TAcmpItemKind_V1.aiLicenseProduct:
						return Garmedor.Acmp.Data.LinkItemKind.aiLicenseProduct;
					case TAcmpItemKind_V1.aiDetectionPattern:
						return Garmedor.Acmp.Data.LinkItemKind.aiDetectionPattern;
					case TAcmpItemKind_V1.aiLicenseCoefficient:
						return Garmedor.Acmp.Data.LinkItemKind.aiLicenseCoefficient;
					case TAcmpItemKind_V1.aiReportJob:
						return Garmedor.Acmp.Data.LinkItemKind.aiReportJob;
					case TAcmpItemKind_V1.aiAcmpGroup:
						return Garmedor.Acmp.Data.LinkItemKind.aiAcmpGroup;
					case TAcmpItemKind_V1.aiDeployment:
						return Garmedor.Acmp.Data.LinkItemKind.aiDeployment;
					case TAcmpItemKind_V1.aiAvira:
						return Garmedor.Acmp.Data.LinkItemKind.aiAvira;
					case TAcmpItemKind_V1.aiAviraConfigurationProfile:
						return Garmedor.Acmp.Data.LinkItemKind.aiAviraConfigurationProfile;
					case TAcmpItemKind_V1.aiIpRange:
						return Garmedor.Acmp.Data.LinkItemKind.aiIpRange;
					case TAcmpItemKind_V1.aiInstallationRule:
						return Garmedor.Acmp.Data.LinkItemKind.aiInstallationRule;
					case TAcmpItemKind_V1.aiSpellCheck:
						return Garmedor.Acmp.Data.LinkItemKind.aiSpellCheck;
					case TAcmpItemKind_V1.aiNone:
						return Garmedor.Acmp.Data.LinkItemKind.aiNone;
					case TAcmpItemKind_V1.aiAviraScanCollection:
						return Garmedor.Acmp.Data.LinkItemKind.aiAviraScanCollection;
					case TAcmpItemKind_V1.aiTenant:
						return Garmedor.Acmp.Data.LinkItemKind.aiTenant;
					case TAcmpItemKind_V1.aiManualClient:
						return Garmedor.Acmp.Data.LinkItemKind.aiManualClient;
					case TAcmpItemKind_V1.aiWumCollection:
						return Garmedor.Acmp.Data.LinkItemKind.aiWumCollection;
					case TAcmpItemKind_V1.aiManagedSoftware:
						return Garmedor.Acmp.Data.LinkItemKind.aiManagedSoftware;
					case TAcmpItemKind_V1.aiCustomImage:
						return Garmedor.Acmp.Data.LinkItemKind.aiCustomImage;
					case TAcmpItemKind_V1.aiKiosk:
						return Garmedor.Acmp.Data.LinkItemKind.aiKiosk;
				}
			}

			// Shared fallback for null and unmapped values; changing it changes the result for
			// both.
			return Garmedor.Acmp.Data.LinkItemKind.aiNone;
		}
	}
}
