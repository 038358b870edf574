namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// Triggers on client shutdown, optionally inside a time frame.
    /// </summary>
    public class TStartConditionOnShutdown_V1 : TStartCondition_V1
    {
		// If true, the time-frame will be checked.
		// The execution will continue regardless if false.
        public bool CheckTimeFrame { get; set; }
        public TStartConditionOnTimeFrameBase_V1 TimeFrame { get; set; }
    }
}
