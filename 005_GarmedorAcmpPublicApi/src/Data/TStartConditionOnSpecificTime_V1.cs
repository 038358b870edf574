namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// A start condition that triggers on a specific time.
    /// </summary>
    public class TStartConditionOnSpecificTime_V1 : TStartCondition_V1
    {
        /// <summary>
        /// A float time value, like the StartTime and EndTime of the time frame.
        /// </summary>
        public float TimeValue { get; set; }
        public TStartConditionWakeUpConfig_V1 WakeUpConfig { get; set; }
    }
}
