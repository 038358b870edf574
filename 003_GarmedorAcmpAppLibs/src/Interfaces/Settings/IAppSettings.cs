/*
 * Groups app settings: connection, logging and interface options are in separate sub-interfaces.
 * The root interface holds flags for developer settings, privacy, first steps, biometric login and
 * saving the password, lists of user dashboards, default queries and sort choices, and the login
 * cache items as one string.
 */
using System.Collections.Generic;
using Garmedor.Acmp.App.Libs.Models;

namespace Garmedor.Acmp.App.Libs.Interfaces.Settings
{
	public interface IAppSettings
	{
		IConnectionSettings ConnectionSettings { get; }
		ILoggingSettings LoggingSettings { get; }
		IInterfaceSettings InterfaceSettings { get; }

		bool EnableDeveloperSettings { get; set; }
		List<UserDashboard> UserDashboards { get; set; }
		bool AcceptedPrivacy { get; set; }
		bool CompletedFirstSteps { get; set; }


		string LoginCacheItems { get; set; }
		bool UseBiometricsForLogin { get; set; }
		bool SavePassword { get; set; }

		List<UserDefaultQuery> UserDefaultQueries { get; set; }
		List<SelectedSortInfo> SortMethods { get; set; }
	}

	public interface IConnectionSettings
	{
		string LastUsedSicsServer { get; set; }
		int LastUsedSicsPort { get; set; }
		string LastUsedAcmpServer { get; set; }
		string Token { get; set; }
		string LastUsedUserName { get; set; }
		string LastUsedSession { get; set; }
		string LastUsedDomain { get; set; }
		string CertificateFolder { get; set; }
		/// <summary>
		/// This property and LastCredentialType have only getters, so callers can read them but not
		/// set them through this interface.
		/// </summary>
		string LastUsedCertificatePath { get; }
		string LastUsedAcmpServerId { get; set; }
		CredentialType LastCredentialType { get; }

	}

	public interface IInterfaceSettings
	{
		Languages AppLanguage { get; set; }
		bool IsVibrationEnabled { get; set; }
		bool IsDarkModeEnabled { get; set; }
	}

	public interface ILoggingSettings
	{
		bool EnableTcpLogging { get; set; }
		bool EnableFileLogging { get; set; }
		string TcpLoggingAddress { get; set; }
		string FileLoggingPath { get; set; }
		bool EnableMessageLogging { get; set; }
	}
}
