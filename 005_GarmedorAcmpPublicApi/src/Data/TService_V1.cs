/*
 * Describes one service on a client.
 */
using Garmedor.Acmp.PublicApi.Constraints;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// Caption, DisplayName and Name are capped at 255 characters, State and Status at 50, and
	/// Description is unconstrained.
	/// </summary>
	public class TService_V1
	{
		[StringLengthConstraint(255)]
		public string Caption { get; set; }
		public string Description { get; set; }
		[StringLengthConstraint(255)]
		public string DisplayName { get; set; }
		[StringLengthConstraint(255)]
		public string Name { get; set; }
		/// <summary>
		/// Started is an sbyte, while the Accept and DesktopInteract flags below are bools.
		/// </summary>
		public sbyte Started { get; set; }
		[StringLengthConstraint(50)]
		public string State { get; set; }
		[StringLengthConstraint(50)]
		public string Status { get; set; }
		public bool AcceptPause { get; set; }
		public bool AcceptStop { get; set; }
		public bool DesktopInteract { get; set; }
	}
}
