namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// A start condition that triggers when the active AD User (who started the client) has logged on.
	/// </summary>
	public class TStartConditionOnLogin_V1 : TStartCondition_V1
	{
		/// <summary>
		/// When false, TimeFrame is not checked.
		/// </summary>
		public bool CheckTimeFrame { get; set; }
		public TStartConditionOnTimeFrameBase_V1 TimeFrame { get; set; }
	}
}
