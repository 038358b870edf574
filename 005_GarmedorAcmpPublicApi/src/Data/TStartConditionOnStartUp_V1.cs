namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// A start condition that triggers during each client start.
	/// </summary>
	public class TStartConditionOnStartUp_V1 : TStartCondition_V1
	{
		/// <summary>
		/// If true, the time-frame will be checked.
		/// If false, the time frame has no meaning.
		/// </summary>
        public bool CheckTimeFrame { get; set; }

		/// <summary>
		/// Describes a time frame in which the client needs to try to run the jobs.
		/// If no exact start time is set, the client will try to run the jobs at a random point in time in the given time frame.
		/// Only the time component is considered, the date parts are ignored by the client.
		/// </summary>
        public TStartConditionOnTimeFrameBase_V1 TimeFrame { get; set; }
	}
}
