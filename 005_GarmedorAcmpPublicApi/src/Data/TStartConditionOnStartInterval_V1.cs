namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// A start condition that triggers on an interval, e.g.: "every 3 days".
	/// </summary>
	public class TStartConditionOnStartInterval_V1 : TStartCondition_V1
	{
		/// <summary>
		/// Interval value: zB.: every 3 hours...
		/// </summary>
		public int Interval { get; set; }

		/// <summary>
		/// Interval unit: "every X hours" where 'hours' is the unit.
		/// </summary>
		public TStartIntervalStep_V1 IntervalUnit { get; set; }
	}
}
