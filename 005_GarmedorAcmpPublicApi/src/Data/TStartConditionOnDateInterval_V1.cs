namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// A start condition that triggers on a date interval.
	/// </summary>
	public class TStartConditionOnDateInterval_V1:TStartCondition_V1
	{
		/// <summary>
		/// Start point and unit of the interval.
		/// </summary>
		public TDateIntervalStart_V1 Start { get; set; }
		public TDateIntervalUnit_V1 DateUnit { get; set; }
	}
}
