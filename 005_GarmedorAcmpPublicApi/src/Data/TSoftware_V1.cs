/*
 * Describes one installed software entry with no length constraints.
 */
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// Version is a free string beside separate int parts: major, minor, patch level and build.
	/// Nothing keeps the two forms in step.
	/// </summary>
	public class TSoftware_V1
	{
		public string Name { get; set; }
		public string InstallationPath { get; set; }
		public DateTime InstallationDate { get; set; }
		public string UninstallPath { get; set; }
		public string Version { get; set; }
		public string SourcePath { get; set; }
		public string Publisher { get; set; }
		public string Language { get; set; }
		public string LanguageId { get; set; }
		public int MinorVersion { get; set; }
		public int PatchLevel { get; set; }
		public int MajorVersion { get; set; }
		public int BuildNumber { get; set; }
		public string Edition { get; set; }
	}
}
