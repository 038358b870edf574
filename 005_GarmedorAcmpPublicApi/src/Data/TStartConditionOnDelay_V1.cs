namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// A start condition that triggers after a certain delay.
	/// For example: 1 Hour after this condition is included.
	/// </summary>
	public class TStartConditionOnDelay_V1 : TStartCondition_V1
	{
		/// <summary>
		/// Amount of the delay, read in the unit given by ValueUnit.
		/// </summary>
		public int DelayValue { get; set; }
		public TDelayUnit_V1 ValueUnit { get; set; }
	}
}
