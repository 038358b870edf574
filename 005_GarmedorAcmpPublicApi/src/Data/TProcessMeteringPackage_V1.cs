/*
 * Describes a metered package by file and product details; every field but PackageId is an
 * unconstrained string.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	public class TProcessMeteringPackage_V1
	{
		public AcmpGuid PackageId { get; set; }
		public string PackageName { get; set; }
		public string FileName { get; set; }
		public string FileLocation { get; set; }
		/// <summary>
		/// FileSize is a string, not a number.
		/// </summary>
		public string FileSize { get; set; }
		public string FileHash { get; set; }
		public string ProductLanguage { get; set; }
		public string ProductName { get; set; }
		public string ProductVersion { get; set; }
		public string ProductCompanyName { get; set; }
	}
}
