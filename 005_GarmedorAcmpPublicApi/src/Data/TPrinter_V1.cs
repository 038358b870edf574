/*
 * Describes one printer, with capability flags, resolution and SNMP settings, and port, queue and
 * location text.
 */
using Garmedor.Acmp.PublicApi.Constraints;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// String fields carry StringLengthConstraint caps between 50 and 260 characters. The numeric
	/// and boolean fields carry none.
	/// </summary>
	public class TPrinter_V1
	{
		[StringLengthConstraint(100)]
		public string PrinterName { get; set; }
		/// <summary>
		/// IsColorPrinter is an int, while the other capability flags below are bools.
		/// </summary>
		public int IsColorPrinter { get; set; }

		public bool PrintDuplexSupported { get; set; }
		public int PrintMaxResolutionSupported { get; set; }
		public int PrintPagesPerMinute { get; set; }
		public bool PrintStaplingSupported { get; set; }
		public bool DefaultPrinter { get; set; }
		public bool SNMPEnabled { get; set; }
		/// <summary>
		/// SNMPDeviceIndex pairs with SNMPEnabled and with SNMPCommunity, which is capped at 50.
		/// </summary>
		public int SNMPDeviceIndex { get; set; }
		public int VerticalResolution { get; set; }
		public int PortNumber { get; set; }
		public int HorizontalResolution { get; set; }
		/// <summary>
		/// Port has the largest cap in this type, 260 characters.
		/// </summary>
		[StringLengthConstraint(260)]
		public string Port { get; set; }
		[StringLengthConstraint(50)]
		public string PrinterType { get; set; }
		[StringLengthConstraint(50)]
		public string Attributes { get; set; }
		[StringLengthConstraint(50)]
		public string PrinterState { get; set; }
		[StringLengthConstraint(50)]
		public string PrinterStatus { get; set; }
		[StringLengthConstraint(50)]
		public string Protocol { get; set; }
		[StringLengthConstraint(50)]
		public string Queue { get; set; }
		[StringLengthConstraint(50)]
		public string SNMPCommunity { get; set; }
		[StringLengthConstraint(100)]
		public string ShareName { get; set; }
		[StringLengthConstraint(50)]
		public string Location { get; set; }
		/// <summary>
		/// Description is capped at 75 characters.
		/// </summary>
		[StringLengthConstraint(75)]
		public string Description { get; set; }
		[StringLengthConstraint(50)]
		public string IPAddress { get; set; }
	}
}
