/*
 * Describes one network card; Name is the only required field and is capped at 250 characters.
 */
using Garmedor.Acmp.PublicApi.Constraints;

namespace Garmedor.Acmp.PublicApi.Data
{
	public class TNetcard_V1
    {
        public AcmpGuid ID { get; set; }

		[RequiredConstraint]
		[StringLengthConstraint(250)]
		public string Name { get; set; }
		/// <summary>
		/// Each address field here is one string capped at 100 characters, so every address must
		/// fit within that total.
		/// </summary>
		[StringLengthConstraint(100)]
		public string DHCPServerIPs { get; set; }
		[StringLengthConstraint(100)]
		public string Gateways { get; set; }
		[StringLengthConstraint(100)]
		public string IPs { get; set; }
		/// <summary>
		/// Mac is capped at 20 characters.
		/// </summary>
		[StringLengthConstraint(20)]
		public string Mac { get; set; }
        /// <summary>
        /// MaxSpeed is an int with no constraint.
        /// </summary>
        public int MaxSpeed { get; set; }
        [StringLengthConstraint(100)]
        public string Netmasks { get; set; }
        [StringLengthConstraint(100)]
        public string PrimaryWINSIPAddresses { get; set; }
		[StringLengthConstraint(100)]
		public string SecondaryWINSIPAddresses { get; set; }
	}
}
