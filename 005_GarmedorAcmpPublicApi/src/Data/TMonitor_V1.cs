/*
 * Describes one monitor, with StringLengthConstraint caps on its text fields: 200 for RegKey, 70
 * for Name, 10 for VendorID, 100 for DPMSSupport and 50 for the rest.
 */
using Garmedor.Acmp.PublicApi.Constraints;
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
	public class TMonitor_V1
	{
		[StringLengthConstraint(200)]
		public string RegKey { get; set; }
		/// <summary>
		/// DeviceId is an AcmpGuid, so it has no length cap.
		/// </summary>
		public AcmpGuid DeviceId { get; set; }

		[StringLengthConstraint(70)]
		public string Name { get; set; }
		/// <summary>
		/// VendorID has the tightest cap in this type, 10 characters.
		/// </summary>
		[StringLengthConstraint(10)]
		public string VendorID { get; set; }
		[StringLengthConstraint(50)]
		public string Model { get; set; }
		[StringLengthConstraint(50)]
		public DateTime ManufactureDate { get; set; }
		[StringLengthConstraint(50)]
		public string SerialNo { get; set; }
		[StringLengthConstraint(50)]
		public string MonitorSize { get; set; }
		[StringLengthConstraint(50)]
		public string AspectRatio { get; set; }
		[StringLengthConstraint(50)]
		public string FreqHorz { get; set; }
		[StringLengthConstraint(50)]
		public string FreqVert { get; set; }
		[StringLengthConstraint(50)]
		public string Gamma { get; set; }
		[StringLengthConstraint(100)]
		public string DPMSSupport { get; set; }
	}
}
