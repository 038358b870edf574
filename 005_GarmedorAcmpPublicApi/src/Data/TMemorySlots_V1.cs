/*
 * Describes one memory slot.
 */
using Garmedor.Acmp.PublicApi.Constraints;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// Each of the eight string properties is capped at 50 characters by StringLengthConstraint,
	/// while SlotID and Size are unconstrained ints.
	/// </summary>
	public class TMemorySlots_V1
	{
        public int SlotID { get; set; }

		[StringLengthConstraint(50)]
		public string DeviceLocator { get; set; }

		[StringLengthConstraint(50)]
		public string MemType { get; set; }

		public int Size { get; set; }

		[StringLengthConstraint(50)]
		public string Device { get; set; }

		[StringLengthConstraint(50)]
		public string BankLocator { get; set; }

		[StringLengthConstraint(50)]
		public string Form { get; set; }

		[StringLengthConstraint(50)]
		public string SerialNumber { get; set; }

		[StringLengthConstraint(50)]
		public string PartNumber { get; set; }

		[StringLengthConstraint(50)]
		public string Manufacturer { get; set; }
	}
}
