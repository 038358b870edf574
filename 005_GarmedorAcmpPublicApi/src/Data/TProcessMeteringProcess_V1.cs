/*
 * Describes one metered process run: when, on which client and by which user, plus the same file
 * and product fields as the package.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	public class TProcessMeteringProcess_V1
	{
		/// <summary>
		/// RunDate is a string, not a DateTime.
		/// </summary>
		public string RunDate { get; set; }
		public AcmpGuid ClientId { get; set; }
		public string ComputerName { get; set; }
		public string ComputerDomain { get; set; }
		public string Username { get; set; }
		public string UserSid { get; set; }
		public string UserDomain { get; set; }
		/// <summary>
		/// ProcessId is an AcmpGuid, while UserSid is a string.
		/// </summary>
		public AcmpGuid ProcessId { get; set; }
		public string FileName { get; set; }
		public string FileLocation { get; set; }
		/// <summary>
		/// FileSize is a string here too.
		/// </summary>
		public string FileSize { get; set; }
		public string FileHash { get; set; }
		public string ProductLanguage { get; set; }
		public string ProductName { get; set; }
		public string ProductVersion { get; set; }
		public string ProductCompanyName { get; set; }
		public string FileDescription { get; set; }
	}
}
