/*
 * Describes one share; caption, path, name and type are capped at 250 characters and status at 50.
 */
using Garmedor.Acmp.PublicApi.Constraints;

namespace Garmedor.Acmp.PublicApi.Data
{
	public class TShare_V1
	{
		[StringLengthConstraint(250)]
		public string Caption { get; set; }
		[StringLengthConstraint(250)]
		public string Path { get; set; }
		[StringLengthConstraint(250)]
		public string Name { get; set; }
		[StringLengthConstraint(250)]
		public string ShareType { get; set; }
		[StringLengthConstraint(50)]
		public string Status { get; set; }
		/// <summary>
		/// AllowMaximum and MaximumAllowed are unconstrained strings.
		/// </summary>
		public string AllowMaximum { get; set; }
		public string MaximumAllowed { get; set; }
	}
}
